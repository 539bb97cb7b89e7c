/*
 * Entity Framework Core mapping of the Zahlform table: a key, a name column and an optional
 * account reference, plus collections of the rows that point at it. Each InverseProperty ties its
 * collection to the navigation named Zahlform on the other type. The collections start as empty
 * lists, so a new object never exposes null there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Zahlform")]
[Index("ZahlformID", Name = "Zahlform$ZahlformID")]
[Index("Zahlform1", Name = "Zahlform$ZahlformZahlform")]
public partial class Zahlform
{
    [Key]
    public int ZahlformID { get; set; }

    /// <summary>
    /// Named Zahlform1 because a C# member may not share its class's name. Column maps it back to
    /// Zahlform, limited to 50 characters.
    /// </summary>
    [Column("Zahlform")]
    [StringLength(50)]
    public string Zahlform1 { get; set; }

    public int? Konto { get; set; }

    [InverseProperty("Zahlform")]
    public virtual ICollection<SeminarDozArbeitsprotokoll> SeminarDozArbeitsprotokolls { get; set; } = new List<SeminarDozArbeitsprotokoll>();

    [InverseProperty("Zahlform")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();

    [InverseProperty("Zahlform")]
    public virtual ICollection<StudentKursGebuehr> StudentKursGebuehrs { get; set; } = new List<StudentKursGebuehr>();

    /// <summary>
    /// Konto is nullable, so a payment form without an account leaves KontoNavigation null.
    /// </summary>
    [ForeignKey("Konto")]
    [InverseProperty("Zahlforms")]
    public virtual Konten KontoNavigation { get; set; }

    [InverseProperty("Zahlform")]
    public virtual ICollection<Zahlung> Zahlungs { get; set; } = new List<Zahlung>();
}
