
/*
 * Carries one action's settings and texts between layers, with no logic of its own: display texts,
 * auto-mail settings, per-field switches for the sign-up form, upload limits, price and counts,
 * and child lists of dates, interest areas, linked interested parties and Fachbereich entries.
 * Nothing here validates the values or ties them to each other, such as HatBedingung to
 * BedingungText or EnableAutoMail to the AutoMail texts. Any such consistency is up to the code
 * that fills and reads the object.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    /// <summary>
    /// Mirrors an action record; most bool? members are per-field switches for the sign-up form, so
    /// null means neither on nor off.
    /// </summary>
    public class AktionViewModel
    {
        public int IdAktion { get; set; }
        public string Abschlusstext { get; set; }
        public string Aktion1 { get; set; }
        public string AktionSuffix { get; set; }
        public string AktionText { get; set; }
        public string AktionVollText { get; set; }
        /// <summary>
        /// Aktiv and AktivBis are stored separately, and nothing here checks AktivBis against the
        /// current date, so an action past that date still reads Aktiv as true unless callers
        /// compare the two.
        /// </summary>
        public bool? Aktiv { get; set; }
        public DateTime? AktivBis { get; set; }
        /// <summary>
        /// Likely the same "|"-separated pattern form that AktenVoraussetzung.Extensions splits.
        /// </summary>
        public string AllowedExtensions { get; set; }
        public string AutoMailBetreff { get; set; }
        public string AutoMailCC { get; set; }
        public string AutoMailText { get; set; }
        public string BannerNavigateUrl { get; set; }
        public bool? BedingungPflicht { get; set; }
        public string BedingungText { get; set; }
        public bool? BedingungValidate { get; set; }
        /// <summary>
        /// Bild holds the whole image in memory as bytes, so every instance carries the full image
        /// size with it.
        /// </summary>
        public byte[] Bild { get; set; }
        public bool? Email { get; set; }
        public bool? EnableAutoMail { get; set; }
        public bool? FirmaPflicht { get; set; }
        public string FormularHeadline { get; set; }
        public string FreiTextHeadline { get; set; }
        public bool? Geburtstag { get; set; }
        public bool? HatBedingung { get; set; }
        public bool? HatPreis { get; set; }
        public int? Hits { get; set; }
        public string InteresseHeader { get; set; }
        /// <summary>
        /// InteressensAuswahl is the only plain bool among the switches, so it defaults to false
        /// where the other switches default to null.
        /// </summary>
        public bool InteressensAuswahl { get; set; }
        /// <summary>
        /// Interessensgebiete, Aktion_A1Interessent, Termine and Fachbereich have no initializer
        /// and stay null until set, so enumerating them without a null check can throw.
        /// </summary>
        public List<InteressensGebietViewModel> Interessensgebiete { get; set; }
        public List<A1InteressentViewModel> Aktion_A1Interessent { get; set; }
        public string IstHsHeadline { get; set; }
        public string IstHsText { get; set; }
        public string Keywords { get; set; }
        /// <summary>
        /// Nothing here checks uploads against MaxFileInputsCount or MaximumSize, and both stay
        /// null unless set.
        /// </summary>
        public int? MaxFileInputsCount { get; set; }
        public int? MaximumSize { get; set; }
        /// <summary>
        /// MaxPersonen, MaxTN and Teilnehmer are plain nullable counts; nothing here compares them,
        /// so limits must be enforced elsewhere.
        /// </summary>
        public int? MaxPersonen { get; set; }
        public int? MaxTN { get; set; }
        public bool? Name { get; set; }
        public bool? Newsletter { get; set; }
        public string OnlineCampusHeadline { get; set; }
        public string OnlineCampusText { get; set; }
        public bool? OptionenMehrfachAuswahl { get; set; }
        public bool? Ort { get; set; }
        public bool? Personen { get; set; }
        public bool? PLZ { get; set; }
        /// <summary>
        /// PreisProPerson is not linked to HatPreis or to any count here; a total has to be worked
        /// out by callers, for example 2 persons at 15.50 give 31.00.
        /// </summary>
        public decimal? PreisProPerson { get; set; }
        public bool? Publish { get; set; }
        public string PublishHeadline { get; set; }
        public bool? PublishIstHs { get; set; }
        public bool? PublishOnlineCampus { get; set; }
        public string PublishText { get; set; }
        public bool? ShowFachbereiche { get; set; }
        public bool? Strasse { get; set; }
        public int? Teilnehmer { get; set; }
        public bool? Teilnehmernummer { get; set; }
        public bool? Telefon { get; set; }
        /// <summary>
        /// This list uses the same element type that AktionTerminViewModel reads, and its
        /// first-date getters throw if the list is null or holds no entry with a TerminBeginn.
        /// </summary>
        public List<TerminViewModel> Termine { get; set; }
        public bool? Upload { get; set; }
        public string UploaderDescription { get; set; }
        public bool? UseAdresse { get; set; }
        public bool? UseEmail { get; set; }
        public bool? UseEmailConfirm { get; set; }
        public bool? UseFirma { get; set; }
        public bool? UseFreiText { get; set; }
        public bool? UseGeburtstag { get; set; }
        public bool? UseTeilnehmernummer { get; set; }
        public bool? UseTelefon { get; set; }
        public bool? UseToken { get; set; }
        public bool? UseUploader { get; set; }
        public string ValidationText { get; set; }
        public bool? Vorname { get; set; }
        public bool? ZielgruppeAbsolvent { get; set; }
        public bool? ZielgruppeInteressent { get; set; }
        public bool? ZielgruppeStudent { get; set; }

        public List<Fachbereich> Fachbereich { get; set; }
    }
}
