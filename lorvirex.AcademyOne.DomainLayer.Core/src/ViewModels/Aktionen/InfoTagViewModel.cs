/*
 * Carries the data of a registration form, which is bound from input and checked with data
 * annotations. Most personal fields carry a RequiredIf condition that pairs one of the boolean
 * *Required flags at the end of the class with the value true. Those flags must therefore hold
 * their final values before validation runs. Only AnredeRequired starts as true and every other
 * flag starts false. Datenschutz must be true for validation to pass, independent of any flag.
 */
using lorvirex.AcademyOne.DomainLayer.Core.DataAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public class InfoTagViewModel
    {
        public int Id { get; set; }
        public DateTime? Datum { get; set; }
        /// <summary>
        /// Anrede is the only field whose condition flag is already true on a new instance.
        /// </summary>
        [RequiredIf(nameof(AnredeRequired), true, ErrorMessage = "Bitte geben Sie eine Anrede an")]
        public string? Anrede { get; set; }
        [RequiredIf(nameof(VornameRequired), true, ErrorMessage = "Bitte geben Sie Ihren Vornamen an")]
        public string Vorname { get; set; } = null!;
        [RequiredIf(nameof(NameRequired), true, ErrorMessage = "Bitte geben Sie Ihren Nachnamen an")]
        public string Name { get; set; } = null!;
        [RequiredIf(nameof(FirmaRequired), true, ErrorMessage = "Bitte geben Sie Ihren Firmennamen an")]
        public string? Firma { get; set; }
        public string? Firmenzusatz { get; set; }
        [Display(Name = "Straße"), RequiredIf(nameof(StrasseRequired), true, ErrorMessage = "Bitte geben Sie Ihre Straße an")]
        public string Strasse { get; set; } = null!;
        public string? Nr { get; set; }
        [RequiredIf(nameof(PLZRequired), true, ErrorMessage = "Bitte geben Sie Ihre Postleitzahl an")]
        public string PLZ { get; set; } = null!;
        [RequiredIf(nameof(LandRequired), true, ErrorMessage = "Bitte geben Sie ein Land an")]
        public string Land { get; set; } = null!;
        [RequiredIf(nameof(OrtRequired), true, ErrorMessage = "Bitte geben Sie einen Ort an")]
        public string Ort { get; set; } = null!;
        /// <summary>
        /// EmailAddress checks the format whenever a value is present, but a null EMail passes that
        /// check, which leaves presence to the RequiredIf flag.
        /// </summary>
        [Display(Name = "E-Mail"), RequiredIf(nameof(EmailRequired), true, ErrorMessage = "Bitte geben Sie eine E-Mailadresse an"), EmailAddress(ErrorMessage ="Es muss sich um eine gültige E-Mailadresse handeln")]
        public string? EMail { get; set; }
        public string? Freitext { get; set; }
        public int? Personen { get; set; }
        public int? Termin { get; set; }
        /// <summary>
        /// Unlike Optionen, InteressensGebieteIds and TeilnehmerUploads start as empty lists and
        /// stay non-null unless they are reassigned.
        /// </summary>
        public List<int>? Optionen { get; set; }
        public int OptionsId { get; set; }
        public bool OptionChecked { get; set; }
        public bool TerminChecked { get; set; }
        public int? Branchenkenntnisse { get; set; }
        public int? Zahlungsweise { get; set; }
        public int? Aktion { get; set; }
        public bool Newsletter { get; set; }
        public bool Infomaterial { get; set; }
        public bool InfomaterialHS { get; set; }
        [RequiredIf(nameof(GeburtstagRequired), true, ErrorMessage = "Bitte geben Sie Ihren Geburtstag an")]
        public DateTime? Geburtstag { get; set; }
        [RequiredIf(nameof(TeilnehmernummerRequired), true, ErrorMessage = "Bitte geben Sie Ihre Teilnehmernummer an")]
        public string? Teilnehmernummer { get; set; }
        [RequiredIf(nameof(TelefonRequired), true, ErrorMessage = "Bitte geben Sie Ihre Telefonnummer an")]
        public string? Telefon { get; set; }
        public string? Token { get; set; }
        public bool EMailConfirmed { get; set; }
        public bool Freigabe { get; set; }
        /// <summary>
        /// The condition flag here is OptionenRequired, although it guards InteressensGebieteIds
        /// rather than the Optionen list above.
        /// </summary>
        [RequiredIf(nameof(OptionenRequired), true, ErrorMessage = "Bitte wählen Sie eine der verfügbaren Optionen aus")]
        public List<int> InteressensGebieteIds { get; set; } = new List<int>();
        public bool BedingungAkzeptiert { get; set; }
        [RequiredIf(nameof(UploadRequired), true, ErrorMessage = "Bitte laden Sie eine Datei hoch")]
        public List<AktionUploadViewModel> TeilnehmerUploads { get; set; } = new List<AktionUploadViewModel>();
        /// <summary>
        /// A bool Range with both bounds set to "true" makes false fail with this message, whatever
        /// the *Required flags say.
        /// </summary>
        [Range(typeof(bool), "true", "true", ErrorMessage = "Die Datenschutzbestimmung muss akzeptiert werden.")]
        public bool Datenschutz { get; set; }
        public Guid? RegistierungsGuid { get; set; }
        public string? FilePath { get; set; }
        public string? FileExtensions { get; set; }
        public bool GeburtstagRequired { get; set; }
        public bool TeilnehmernummerRequired { get; set; }
        public bool EmailRequired { get; set; }
        public bool NameRequired { get; set; }
        public bool VornameRequired { get; set; }
        public bool OrtRequired { get; set; }
        public bool PLZRequired { get; set; }
        /// <summary>
        /// This is the only flag initialised to true.
        /// </summary>
        public bool AnredeRequired { get; set; } = true;
        public bool StrasseRequired { get; set; }
        public bool LandRequired { get; set; }
        public bool TelefonRequired { get; set; }
        public bool TermineRequired { get; set; }
        public bool FirmaRequired { get; set; }
        public bool OptionenRequired { get; set; }
        public bool UploadRequired { get; set; }

    }
}
