/*
 * Maps a list of Land names that Anmeldung_Seminar and SeminarOrt reference through their
 * LandNavigation properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{

    [Table("Laender")]
    [Index(nameof(Land), Name = "Laender$Land", IsUnique = true)]
    public class Laender
    {
        [Key]
        public int ID { get; set; }
        [StringLength(255)]
        public string Land { get; set; }

        [InverseProperty("LandNavigation")]
        public virtual ICollection<Anmeldung_Seminar> Anmeldung_Seminars { get; set; } = new List<Anmeldung_Seminar>();
        [InverseProperty("LandNavigation")]
        public virtual ICollection<SeminarOrt> SeminarOrts { get; set; } = new List<SeminarOrt>();
    }
}
