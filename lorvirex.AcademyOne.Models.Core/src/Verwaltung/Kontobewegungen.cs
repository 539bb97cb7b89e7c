/*
 * Maps the Kontobewegungen table, one movement on a bank statement. It holds dates, an amount,
 * texts, partner data and an abgeglichen flag. Each movement must belong to one Kontoauszug and
 * may link to one Zahlung.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Kontobewegungen")]
public partial class Kontobewegungen
{
    [Key]
    public int idTStatement { get; set; }

    public DateTime valueDate { get; set; }

    public DateTime inputDate { get; set; }

    /// <summary>
    /// Same scale as the statement balances: decimal(18, 2), so the cents are kept.
    /// </summary>
    [Column(TypeName = "decimal(18, 2)")]
    public decimal amount { get; set; }

    [Required]
    [StringLength(300)]
    public string text { get; set; } = null!;

    [Required]
    [StringLength(50)]
    public string typecode { get; set; } = null!;

    [Required]
    [StringLength(300)]
    public string description { get; set; } = null!;

    [Required]
    [StringLength(50)]
    public string bankCode { get; set; } = null!;

    [Required]
    [StringLength(50)]
    public string accountCode { get; set; } = null!;

    [Required]
    [StringLength(300)]
    public string partnerName { get; set; } = null!;

    /// <summary>
    /// Required foreign key to Kontoauszug.idTStatement; the movement appears in that statement's
    /// Kontobewegungens collection.
    /// </summary>
    public int TStatement { get; set; }

    public bool abgeglichen { get; set; }

    /// <summary>
    /// Nullable, so a movement can exist without a Zahlung. Setting either zahlungsid or the
    /// zahlungs navigation makes the link, and abgeglichen is a separate column stored on its own.
    /// </summary>
    public int? zahlungsid { get; set; }

    [ForeignKey("TStatement")]
    [InverseProperty("Kontobewegungens")]
    public virtual Kontoauszug TStatementNavigation { get; set; } = null!;

    [ForeignKey("zahlungsid")]
    [InverseProperty("Kontobewegungens")]
    public virtual Zahlung? zahlungs { get; set; }
}
