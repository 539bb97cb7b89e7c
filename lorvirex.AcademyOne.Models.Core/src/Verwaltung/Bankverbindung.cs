/*
 * Maps the Bankverbindung table: bank data (Empfaenger of at most 27 characters, then BLZ, bank
 * name, account number, country, SWIFT_BIC and IBAN of at most 50 each) stored as strings and
 * optionally tied to a Person through PID. SeminarDoz and StudentKur rows point back to an
 * account, and the constructor starts both collections empty.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("Bankverbindung")]
    [Index("PID", Name = "Bankverbindung$PersonBankverbindung")]
    [Index("BVID", Name = "Bankverbindung$BVID")]
    [Index("Kontonummer", Name = "Bankverbindung$Kontonummer")]
    [Index("PID", Name = "Bankverbindung$PID_FID")]
    public class Bankverbindung
    {
        public Bankverbindung()
        {
            SeminarDozs = new List<SeminarDoz>();
            StudentKurs = new List<StudentKur>();
        }

        [Key]
        public int BVID { get; set; }
        public int? PID { get; set; }
        [StringLength(27)]
        public string Empfaenger { get; set; }
        [StringLength(50)]
        public string Blz { get; set; }
        [StringLength(50)]
        public string Bankname { get; set; }
        [StringLength(50)]
        public string Kontonummer { get; set; }
        [StringLength(50)]
        public string Land { get; set; }
        [StringLength(50)]
        public string SWIFT_BIC { get; set; }
        [StringLength(50)]
        public string IBAN { get; set; }

        /// <summary>
        /// PID is nullable, so an account may exist without a Person and this navigation is then
        /// null.
        /// </summary>
        [ForeignKey("PID")]
        [InverseProperty("Bankverbindungs")]
        public virtual Person PIDNavigation { get; set; }
        [InverseProperty("Bankverbindung")]
        public virtual ICollection<SeminarDoz> SeminarDozs { get; set; }
        /// <summary>
        /// StudentKur links here through its aktBankNavigation property rather than a navigation
        /// named Bankverbindung.
        /// </summary>
        [InverseProperty("aktBankNavigation")]
        public virtual ICollection<StudentKur> StudentKurs { get; set; }
    }
}
