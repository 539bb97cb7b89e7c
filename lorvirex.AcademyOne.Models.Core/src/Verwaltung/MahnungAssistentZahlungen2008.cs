/*
 * Holds a flat row for each ZahlungId with Studid, Kurskey, RechnungsNr and RechnDat, due date,
 * target and actual amounts and MwSt. It has no mapping attributes or navigations.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class MahnungAssistentZahlungen2008
    {
        public int ZahlungId { get; set; }
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        public decimal? Offpost { get; set; }
        public DateTime? ZahlDatSoll { get; set; }
        public int? Adresse { get; set; }
        public DateTime? RechnDat { get; set; }
        public string RechnungsNr { get; set; }
        public bool? Rechnung { get; set; }
        public int? Institut { get; set; }
        public int? ZahlformId { get; set; }
        public int? GebuehrArtId { get; set; }
        /// <summary>
        /// MwSt is a float rather than a decimal and is not nullable, so a missing value reads as
        /// 0.
        /// </summary>
        public float MwSt { get; set; }
        public int Lcid { get; set; }
        public decimal? BetragSoll { get; set; }
        public decimal? BetragIst { get; set; }
    }
}
