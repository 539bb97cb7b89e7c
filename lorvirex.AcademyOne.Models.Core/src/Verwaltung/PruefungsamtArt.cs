/*
 * Maps a PruefungsamtArt lookup row that holds a required description of up to 100 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("PruefungsamtArt")]
public partial class PruefungsamtArt
{
    [Key]
    public int PruefungsamtArtID { get; set; }

    [Required]
    [StringLength(100)]
    public string Beschreibung { get; set; } = null!;
}
