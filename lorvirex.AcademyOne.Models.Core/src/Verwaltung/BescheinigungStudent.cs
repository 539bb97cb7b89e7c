/*
 * Records one certificate issued to a student, with its print and certificate dates. Of its
 * reference columns only Adresse has a navigation property; BescheinigungID, STUDID, KURSKEY and
 * AnschriftID are plain values here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

using Microsoft.EntityFrameworkCore.Design;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("BescheinigungStudent")]
    [Index(nameof(Adresse), Name = "BescheinigungStudent$AdresseBescheinigungStudent")]
    [Index(nameof(AnschriftID), Name = "BescheinigungStudent$AnschriftID")]
    [Index(nameof(BescheinigungID), Name = "BescheinigungStudent$ID")]
    [Index(nameof(ID), Name = "BescheinigungStudent$ID1")]
    [Index(nameof(KURSKEY), Name = "BescheinigungStudent$KURSKEY")]
    [Index(nameof(STUDID), Name = "BescheinigungStudent$STUDID")]
    public class BescheinigungStudent
    {
        [Key]
        public int ID { get; set; }
        public int? BescheinigungID { get; set; }
        public int? STUDID { get; set; }
        [StringLength(50)]
        public string KURSKEY { get; set; }
        public int? AnschriftID { get; set; }
        /// <summary>
        /// Precision(0) stores this timestamp without fractional seconds, so values read back lose
        /// any sub-second part.
        /// </summary>
        [Precision(0)]
        public DateTime? DruckDatum { get; set; }
        [Precision(0)]
        public DateTime? BescheinigungDatum { get; set; }
        public int? Adresse { get; set; }

        /// <summary>
        /// The inverse collection is named by a string, so renaming it on Adresse must be mirrored
        /// here.
        /// </summary>
        [ForeignKey(nameof(Adresse))]
        [InverseProperty("BescheinigungStudents")]
        public virtual Adresse AdresseNavigation { get; set; }
    }
}
