/*
 * Entity linking a SeminarDoz to an Aktionen row, with an entry date, a free-text Value and a
 * nullable EMailSent flag. Both foreign keys are nullable, so a row can exist without either link
 * set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("DozentAktionen")]
public class DozentAktionen
{
    [Key]
    public int ID { get; set; }

    public int? SeminarDozId { get; set; }

    public int? AktionId { get; set; }

    public DateTime? Eintragsdatum { get; set; }

    public string Value { get; set; }

    public bool? EMailSent { get; set; }

    [ForeignKey("AktionId")]
    [InverseProperty("DozentAktionens")]
    public virtual Aktionen Aktion { get; set; }

    [ForeignKey("SeminarDozId")]
    [InverseProperty("DozentAktionens")]
    public virtual SeminarDoz SeminarDoz { get; set; }
}
