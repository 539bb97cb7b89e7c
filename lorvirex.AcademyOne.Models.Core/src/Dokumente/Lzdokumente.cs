/*
 * Data record for one stored document, tied to a StudiumLzdatumId, Studid and Kurskey, with
 * creation and change times, an optional KorrektorId, a Closed flag and optional Ausbilder
 * revision fields.
 */
namespace lorvirex.AcademyOne.Models.Core.Dokumente;

public partial class Lzdokumente
{
    public int StudiumLzdatumId { get; set; }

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
