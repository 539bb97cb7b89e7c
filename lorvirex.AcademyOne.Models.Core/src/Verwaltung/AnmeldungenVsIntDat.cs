/*
 * Holds two nullable dates, IntDatum and AnmDat, and nullable counts in Tage, Wochen, Monate,
 * Quartale and Jahre; nothing here computes them.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public class AnmeldungenVsIntDat
    {
        public DateTime? IntDatum { get; set; }
        public DateTime? AnmDat { get; set; }
        public int? Tage { get; set; }
        public int? Wochen { get; set; }
        public int? Monate { get; set; }
        public int? Quartale { get; set; }
        public int? Jahre { get; set; }
    }
}
