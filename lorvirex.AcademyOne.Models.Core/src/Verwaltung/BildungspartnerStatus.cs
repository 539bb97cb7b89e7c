/*
 * Lookup of Bildungspartner states, with Name and Beschreibung as unbounded nullable text. Each
 * Bildungspartner whose Status navigation points to a row appears in that row's Bildungspartners
 * collection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("BildungspartnerStatus")]
public partial class BildungspartnerStatus
{
    [Key]
    public int BildungspartnerStatusId { get; set; }

    public string? Name { get; set; }

    public string? Beschreibung { get; set; }

    [InverseProperty("Status")]
    public virtual ICollection<Bildungspartner> Bildungspartners { get; set; } = new List<Bildungspartner>();
}
