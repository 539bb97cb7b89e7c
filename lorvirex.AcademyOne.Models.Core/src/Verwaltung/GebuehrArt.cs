/*
 * EF Core entity for table GebuehrArt, describing a kind of fee: its name, description, a required
 * Rechnungskreis, an optional Konto, a type number and flags for Studiengebühr and enabled state.
 * Zahlung and SeminarDozArbeitsprotokoll rows point back to it, and named indexes cover
 * RechnungskreisID and GebuehrArtID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("GebuehrArt")]
[Index("RechnungskreisID", Name = "GebuehrArt$FK1_GebuehrArt_Rechnungskreis")]
[Index("GebuehrArtID", Name = "GebuehrArt$GebuehrArtID")]
public class GebuehrArt
{
    [Key]
    public int GebuehrArtID { get; set; }

    /// <summary>
    /// Named GebuehrArt1 because C# forbids a member with its class's name; the column stays
    /// GebuehrArt.
    /// </summary>
    [Column("GebuehrArt")]
    [StringLength(50)]
    public string? GebuehrArt1 { get; set; }

    [StringLength(50)]
    public string? Beschreibung { get; set; }

    public int RechnungskreisID { get; set; }

    public int? Konto { get; set; }

    public bool isStudiengebühr { get; set; }

    public int GebuehrTyp { get; set; }

    public bool IsEnabled { get; set; }

    /// <summary>
    /// Konto is nullable, so a fee kind may have no account, unlike the required Rechnungskreis
    /// below.
    /// </summary>
    [ForeignKey("Konto")]
    [InverseProperty("GebuehrArts")]
    public virtual Konten? KontoNavigation { get; set; }

    [ForeignKey("RechnungskreisID")]
    [InverseProperty("GebuehrArts")]
    public virtual Rechnungskrei Rechnungskreis { get; set; } = null!;

    [InverseProperty("GebuehrArt")]
    public virtual ICollection<SeminarDozArbeitsprotokoll> SeminarDozArbeitsprotokolls { get; set; } = new List<SeminarDozArbeitsprotokoll>();

    [InverseProperty("GebuehrArt")]
    public virtual ICollection<Zahlung> Zahlungs { get; set; } = new List<Zahlung>();
}
