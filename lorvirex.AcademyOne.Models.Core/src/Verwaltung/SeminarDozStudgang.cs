/*
 * Maps SeminarDozStudgang rows, which pair an optional DozentID with a Studiengang string of at
 * most 50 characters. There are no navigations, so no relationship is set up here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    [Table("SeminarDozStudgang")]
    [Index("DozentID", Name = "SeminarDozStudgang$DozentID")]
    [Index("ID", Name = "SeminarDozStudgang$ID")]
    public class SeminarDozStudgang
    {
        [Key]
        public int ID { get; set; }
        public int? DozentID { get; set; }
        [StringLength(50)]
        public string Studiengang { get; set; }
    }
}
