/*
 * Maps a Pruefungsamt row with an int key, a Kennziffer, a required name of up to 50 characters
 * and an optional Hochschulziffer.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Pruefungsamt")]
public partial class Pruefungsamt
{
    [Key]
    public int PruefungsamtID { get; set; }

    /// <summary>
    /// Non-nullable int, so an unset value is saved as 0.
    /// </summary>
    public int Kennziffer { get; set; }

    [Required]
    [StringLength(50)]
    public string Name { get; set; } = null!;

    public int? Hochschulziffer { get; set; }
}
