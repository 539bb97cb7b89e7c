/*
 * Logs one action for an education partner: an entry date, a free-text Value and an EMailSent
 * flag, linked to an Aktionen row and to the Bildungspartner.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BildungspartnerAktionen")]
    public class BildungspartnerAktionen
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Both BPID and AktionId are nullable, so an entry may exist without either link.
        /// </summary>
        public int? BPID { get; set; }
        public int? AktionId { get; set; }
        public DateTime? Eintragsdatum { get; set; }
        public string Value { get; set; }
        public bool? EMailSent { get; set; }

        [ForeignKey(nameof(AktionId))]
        [InverseProperty("BildungspartnerAktionens")]
        public virtual Aktionen Aktion { get; set; }
        [ForeignKey(nameof(BPID))]
        [InverseProperty("BildungspartnerAktionens")]
        public virtual Bildungspartner BP { get; set; }
    }
}
