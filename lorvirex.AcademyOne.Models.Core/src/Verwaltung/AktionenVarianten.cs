/*
 * Maps the AktionenVarianten table: alternative mail subject and text, push subject and text, and
 * deeplink for one Aktionen row, with an active flag. Its AktionenVariantenStudiengaenge rows tie
 * each variant to study-programme keys.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("AktionenVarianten")]
public class AktionenVarianten
{
    [Key]
    public int AktionenVariantenId { get; set; }

    public int AktionenId { get; set; }

    public bool Aktiv { get; set; }

    public string? MailBetreff { get; set; }

    public string? MailText { get; set; }

    public string? PushBetreff { get; set; }

    public string? PushText { get; set; }

    [StringLength(500)]
    public string? Deeplink { get; set; }

    [ForeignKey("AktionenId")]
    [InverseProperty("AktionenVariantens")]
    public virtual Aktionen Aktionen { get; set; } = null!;

    [InverseProperty("AktionenVarianten")]
    public virtual ICollection<AktionenVariantenStudiengaenge> AktionenVariantenStudiengaenges { get; set; } = new List<AktionenVariantenStudiengaenge>();
}
