using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable
namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    /// <summary>
    /// Betreuer and SeminarEinheit are plain nullable ints with no navigations, so EF Core creates
    /// no foreign key for them.
    /// </summary>
    [Table("SeminarEinheitBetreuer")]
    [Index("ID", Name = "SeminarEinheitBetreuer$ID")]
    public class SeminarEinheitBetreuer
    {
        [Key]
        public int ID { get; set; }
        public int? Betreuer { get; set; }
        public int? SeminarEinheit { get; set; }
        public bool? Leitung { get; set; }
        public bool? Betreuung { get; set; }
    }
}
