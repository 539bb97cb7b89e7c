/*
 * Maps one BenutzerAktionen row, linking a Benutzer and an Aktionen entry with an entry date, a
 * free Value and an EMailSent flag. Both foreign keys are nullable, so each navigation is optional
 * and may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BenutzerAktionen")]
    public class BenutzerAktionen
    {
        [Key]
        public int Id { get; set; }
        public int? BenutzerId { get; set; }
        public int? AktionId { get; set; }
        public DateTime? Eintragsdatum { get; set; }
        public string Value { get; set; }
        public bool? EMailSent { get; set; }

        [ForeignKey("AktionId")]
        [InverseProperty("BenutzerAktionens")]
        public virtual Aktionen Aktion { get; set; }
        [ForeignKey("BenutzerId")]
        [InverseProperty("BenutzerAktionens")]
        public virtual Benutzer Benutzer { get; set; }
    }
}
