/*
 * Holds a flat row with Studid, Kurskey, the Offpost amount, name and address fields, five
 * nullable dates, status, role and institute values. The class carries no table, key or
 * relationship attributes, so its mapping comes from conventions or model configuration, and it
 * has no navigation properties to load.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class MahnungAssistent2008
    {
        public int Studid { get; set; }
        public string Kurskey { get; set; }
        /// <summary>
        /// The amount is a nullable decimal, so a missing amount stays null instead of reading as
        /// 0.
        /// </summary>
        public decimal? Offpost { get; set; }
        public int? Adresse { get; set; }
        public int Lcid { get; set; }
        public string Anrede { get; set; }
        public string Nachname { get; set; }
        public string Vorname { get; set; }
        public string Firma1 { get; set; }
        public string Strasse { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public string Firma2 { get; set; }
        public string Plz { get; set; }
        public DateTime? Zedatum { get; set; }
        public DateTime? Madatum { get; set; }
        public DateTime? Lmdatum { get; set; }
        public DateTime? Radatum { get; set; }
        public DateTime? Vstoppdatum { get; set; }
        public string Studgangbez { get; set; }
        public string StatusId { get; set; }
        public int? Rolle { get; set; }
        public int? Pid { get; set; }
        public DateTime? ErstesSaeumnis { get; set; }
        public bool? Mahnsonderfall { get; set; }
        public int? Institut { get; set; }
    }
}
