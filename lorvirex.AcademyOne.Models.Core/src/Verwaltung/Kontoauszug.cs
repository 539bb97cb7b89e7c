/*
 * Maps the Kontoauszug table, one statement for an InstitutBank account. It holds the bank and
 * account codes, currency, opening and closing balances and a date. Its movements are the
 * Kontobewegungen rows whose TStatement points to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Kontoauszug")]
public partial class Kontoauszug
{
    [Key]
    public int idTStatement { get; set; }

    [Required]
    [StringLength(150)]
    public string id { get; set; } = null!;

    [Required]
    [StringLength(50)]
    public string bankcode { get; set; } = null!;

    [Required]
    [StringLength(50)]
    public string accountCode { get; set; } = null!;

    [Required]
    [StringLength(50)]
    public string currency { get; set; } = null!;

    /// <summary>
    /// decimal(18, 2) keeps the cents, so a value of 12.34 is saved as 12.34.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal startBalance { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal endBalance { get; set; }

    /// <summary>
    /// Nullable, unlike valueDate and inputDate on the movements.
    /// </summary>
    public DateTime? date { get; set; }

    /// <summary>
    /// Required foreign key to InstitutBank, so every statement belongs to one bank account row.
    /// </summary>
    public int institutBank { get; set; }

    [ForeignKey("institutBank")]
    [InverseProperty("Kontoauszugs")]
    public virtual InstitutBank institutBankNavigation { get; set; } = null!;

    [InverseProperty("TStatementNavigation")]
    public virtual ICollection<Kontobewegungen> Kontobewegungens { get; set; } = new List<Kontobewegungen>();
}
