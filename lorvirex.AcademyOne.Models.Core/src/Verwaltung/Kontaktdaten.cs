/*
 * Maps the Kontaktdaten table: phone, fax, email and web fields, each split into a private and a
 * business value, optionally tied to one Person.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Kontaktdaten")]
[Index("PID", Name = "Kontaktdaten$FK_Kontaktdaten-PID")]
[Index("ID", Name = "Kontaktdaten$ID")]
[Index("PID", Name = "Kontaktdaten$PID_FID")]
public partial class Kontaktdaten
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Nullable, so a contact row may exist without a Person; a Person can own several rows,
    /// gathered in its Kontaktdatens collection.
    /// </summary>
    public int? PID { get; set; }

    /// <summary>
    /// All contact fields are optional and capped at 255 characters.
    /// </summary>
    [StringLength(255)]
    public string? TelTag { get; set; }

    [StringLength(255)]
    public string? TelAbend { get; set; }

    [StringLength(255)]
    public string? MobilPriv { get; set; }

    [StringLength(255)]
    public string? MobilGes { get; set; }

    [StringLength(255)]
    public string? FaxPriv { get; set; }

    [StringLength(255)]
    public string? FaxGes { get; set; }

    [StringLength(255)]
    public string? EmailPriv { get; set; }

    [StringLength(255)]
    public string? EmailGes { get; set; }

    [StringLength(255)]
    public string? UrlPriv { get; set; }

    [StringLength(255)]
    public string? UrlGes { get; set; }

    [ForeignKey("PID")]
    [InverseProperty("Kontaktdatens")]
    public virtual Person? PIDNavigation { get; set; }
}
