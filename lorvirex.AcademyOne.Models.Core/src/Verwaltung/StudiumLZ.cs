/*
 * Maps one StudiumLZ row of a student, tied to a KursrichtlinieLZ through KRLZID and to the
 * enrolment through STUDID and Kurskey. It works out which attempt it is from the sibling rows
 * under the same KursrichtlinieLZ.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudiumLZ")]
[Index("ID", Name = "StudiumLZ$ID")]
[Index("KRLZID", Name = "StudiumLZ$KRLZID")]
[Index("KRLZID", Name = "StudiumLZ$KursrichtlinieLZStudiumLZ")]
[Index("STUDID", Name = "StudiumLZ$STUDID")]
[Index("STUDID", "Kurskey", Name = "StudiumLZ$StudentKursStudiumLZ")]
public class StudiumLZ
{
    /// <summary>
    /// Backing field. It is returned unchanged when KRLZ is not loaded and overwritten on every
    /// read when KRLZ is loaded, so a value set through the setter lasts only while KRLZ is null.
    /// </summary>
    private KlausurTyp klausurTyp;

    [NotMapped]
    public KlausurTyp KlausurTyp
    {
        get
        {
            if (KRLZ != null)
            {
                var krlz = KRLZ.StudiumLZs;
                // Ranks this row among its siblings by ID and expects the loaded sibling list to
                // include this row. With IDs 10, 20 and 30, row 10 is Erst, 20 is Zweit and 30 is
                // Dritt. With IDs 10 and 20, row 10 is Erst and row 20 is Zweit. A single row, or
                // more than three rows, gives Klausur.
                klausurTyp = krlz.Count switch
                {
                    1 => KlausurTyp.Klausur,
                    2 => (krlz.Any(z => z.ID > ID) ? KlausurTyp.Erst : KlausurTyp.Zweit),
                    3 => (krlz.Max(z => z.ID) > ID ? ( krlz.Min(z => z.ID) < ID ? KlausurTyp.Zweit : KlausurTyp.Erst) : KlausurTyp.Dritt),
                    _ => KlausurTyp.Klausur
                };
            }
            return klausurTyp;
        }
        set => klausurTyp = value;
    }
    [Key]
    public int ID { get; set; }

    public int? STUDID { get; set; }

    [StringLength(50)]
    public string? Kurskey { get; set; }

    public int? KRLZID { get; set; }

    public bool? angemeldet { get; set; }

    public int? Bewertung { get; set; }

    public bool? Bestanden { get; set; }

    public bool? Endnote { get; set; }

    public bool? Teilnahme { get; set; }

    public string? Bemerkung { get; set; }

    [Precision(0)]
    public DateTime? LZDatum { get; set; }

    [Precision(0)]
    public DateTime? PrintDate { get; set; }

    [ForeignKey("KRLZID")]
    [InverseProperty("StudiumLZs")]
    public virtual KursrichtlinieLZ? KRLZ { get; set; }

    [InverseProperty("StudiumLz")]
    public virtual ICollection<StudentKursAbschlussDokumente> StudentKursAbschlussDokumentes { get; set; } = new List<StudentKursAbschlussDokumente>();

    [ForeignKey("STUDID")]
    [InverseProperty("StudiumLZs")]
    public virtual Student? STUD { get; set; }

    [ForeignKey("STUDID, Kurskey")]
    [InverseProperty("StudiumLZs")]
    public virtual StudentKur? StudentKur { get; set; }

    [InverseProperty("StudiumLZ")]
    public virtual ICollection<StudiumLZDatum> StudiumLZData { get; set; } = new List<StudiumLZDatum>();

    [InverseProperty("StudiumLZ")]
    public virtual StudiumLZSemEinheit? StudiumLZSemEinheit { get; set; }

    [InverseProperty("StudiumLZ")]
    public virtual StudiumLZThema? StudiumLZThema { get; set; }
}
