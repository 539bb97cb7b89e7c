/*
 * Collects the limits and current counts that govern module booking: points and counts of modules
 * already booked, optional maxima, booking-period length and offset in months, and flags for
 * unrestricted or start-related periods. A nullable number is null when no value is set.
 * Buchungszeitraeume starts as an empty list.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class ModulbuchungSettingsViewModel
    {
        public List<string> Buchungszeitraeume { get; set; } = new List<string>();

        public double? AktuellePunkteGebuchterAufbauModule { get; set; }

        public int? AktuelleAnzahlGebuchterAufbauModule { get; set; }

        public int? AktuelleAnzahlGebuchterPflichtModule { get; set; }

        public int? MaxPunkteAufbaumodul { get; set; }

        public int? DauerBuchungszeitraumInMonaten { get; set; }

        public int? RelativerBeginnInMonaten { get; set; }

        public bool BuchungszeitraumModulStartBezogen { get; set; }

        public bool BuchungszeitraumUneingeschraenkt { get; set; }

        public int? MaxAnzahlAufbauModule { get; set; }

        public int? MaxAnzahlPflichtModule { get; set; }

        public bool MaxAufbaumodulErreicht { get; set; }

        public bool MaxVertiefungsmodulErreicht { get; set; }

        public bool UseAnzahlAufbaumodule { get; set; }
        public string WahlmodulVideoUrl { get; set; }

    }
}
