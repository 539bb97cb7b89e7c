/*
 * Data record with the same fields as Lzdokumente, except that the document is tied to a Guid
 * TeilnehmerModulId rather than an integer id, alongside Studid and Kurskey.
 */
namespace lorvirex.AcademyOne.Models.Core.Dokumente;

public partial class PraxisberichteDokumente
{
    public Guid TeilnehmerModulId { get; set; }

    public int Studid { get; set; }

    public string Kurskey { get; set; } = null!;

    public byte[]? Dokument { get; set; }

    public DateTime Modified { get; set; }

    public DateTime Created { get; set; }

    public int? KorrektorId { get; set; }

    public bool Closed { get; set; }

    public bool? NeedsAusbilderRevision { get; set; }

    public string? AusbilderBemerkung { get; set; }
}
