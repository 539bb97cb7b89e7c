/*
 * Holds a flat row of Student, Beginn, Vorname, Nachname, three phone numbers, Land, Bereich and
 * Subject, with no key or navigation properties.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class MetaDataView
    {
        public string Student { get; set; }
        public DateTime? Beginn { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string TelefonArbeit { get; set; }
        public string TelefonPrivat { get; set; }
        public string TelefonMobil { get; set; }
        public string Land { get; set; }
        public int? Bereich { get; set; }
        public string Subject { get; set; }
    }
}
