/*
 * Maps the InstitutBank table. Each row is a bank account of an institute, with its routing data,
 * the date of the last statement and an IsDefault flag. The account's statements and the
 * TemplateStudiengangBereich rows that use it are reached through collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("InstitutBank")]
public partial class InstitutBank
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Nullable foreign key to Institut, so an account row can exist without an institute.
    /// </summary>
    public int? Institut { get; set; }

    [StringLength(255)]
    public string? Bank { get; set; }

    [Column(TypeName = "money")]
    public decimal? BLZ { get; set; }

    [Column(TypeName = "money")]
    public decimal? Konto { get; set; }

    public int? Zahlform { get; set; }

    [StringLength(50)]
    public string? SWIFT_BIC { get; set; }

    [StringLength(50)]
    public string? IBAN { get; set; }

    public DateTime? LetzterAuszug { get; set; }

    public bool IsDefault { get; set; }

    [ForeignKey("Institut")]
    [InverseProperty("InstitutBanks")]
    public virtual Institut? InstitutNavigation { get; set; }

    [InverseProperty("institutBankNavigation")]
    public virtual ICollection<Kontoauszug> Kontoauszugs { get; set; } = new List<Kontoauszug>();

    [InverseProperty("BereichBank")]
    public virtual ICollection<TemplateStudiengangBereich> TemplateStudiengangBereiches { get; set; } = new List<TemplateStudiengangBereich>();
}
