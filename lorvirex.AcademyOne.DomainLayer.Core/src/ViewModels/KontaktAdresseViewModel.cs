/*
 * Holds one contact address and formats it as a one-line summary (AnschriftKurz) or a multi-line
 * postal block (VolleAnschrift) whose name lines depend on the role in Adresstyp. Every printed
 * name goes through VollerName, fed either with the contact's own fields or with the TN fields.
 */
using lorvirex.AcademyOne.DomainLayer.Core.DataAttributes;
using lorvirex.AcademyOne.Models.Core.Enums;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{

    public class KontaktAdresseViewModel
    {
        public int? AID { get; set; }
        /// <summary>
        /// Defaults to 1, the same role that VolleAnschrift falls back to when Adresstyp is null.
        /// </summary>
        public int? Adresstyp { get; set; } = 1;
        /// <summary>
        /// When IsPackstationAdresse is set and there is a Zusatz, Zusatz replaces Strasse. For
        /// example, Zusatz Z, PLZ 12345 and Ort O give "Z, 12345 O". Otherwise Strasse is used even
        /// if it is blank.
        /// </summary>
        public string AnschriftKurz => IsPackstationAdresse && !string.IsNullOrWhiteSpace(Zusatz) ? $"{Zusatz}, {PLZ} {Ort}" : $"{Strasse}, {PLZ} {Ort}";
        public int? AnredeId { get; set; }
        public string Anrede { get; set; }
        public int? TitelId { get; set; }
        public string Titel { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }

        /// <summary>
        /// Strasse and Postfach name each other in their RequiredIf conditions. VolleAnschrift
        /// likewise prints the Postfach only when Strasse is blank.
        /// </summary>
        [RequiredIf("Postfach", "", ErrorMessage = "Bitte gib die Strasse oder das Postfach an")]
        public string Strasse { get; set; }

        [RequiredIf("Strasse", "", ErrorMessage = "Bitte gib das Postfach oder die Strasse an")]
        public string Postfach { get; set; }

        [Required(ErrorMessage = "Bitte gib die Postleitzahl an")]
        public string PLZ { get; set; }

        [Required(ErrorMessage = "Bitte gib den Ort an")]
        public string Ort { get; set; }
        public string Land { get; set; }

        [Required(ErrorMessage = "Bitte gib die E-Mail an")]
        [EmailAddress(ErrorMessage = "Bitte gib eine gültige E-Mail an")]
        public string EMail { get; set; }
        public string TelTag { get; set; }
        public string TelAbend { get; set; }
        public string Mobil { get; set; }
        public string Firma { get; set; }
        public string Firmenzusatz { get; set; }
        public bool Hauptadresse { get; set; }
        public bool IsPackstationAdresse { get; set; }

        public string Zusatz { get; set; }



        public int? TNAnredeId { get; set; }
        public string TNAnrede { get; set; }

        public string TNVorname { get; set; }

        public string TNNachname { get; set; }




        /// <summary>
        /// Lines are built in a fixed order: Zusatz for non-Packstation addresses, the role's name
        /// lines, the street or Packstation lines, PLZ and Ort, then the country unless it is blank
        /// or given as D or Deutschland.
        /// </summary>
        public string VolleAnschrift
        {
            get
            {

                var adresse = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(Zusatz) && !IsPackstationAdresse)
                {
                    adresse.AppendLine(Zusatz);
                }

                switch ((AdressRolle)Adresstyp.GetValueOrDefault(1))
                {

                    case AdressRolle.Privatadresse:
                        if (this.Vorname != null && this.Nachname != null)
                        {
                            adresse.AppendLine(VollerName(Anrede, AnredeId, Titel, TitelId, this.Vorname, this.Nachname));

                        }
                        break;
                    case AdressRolle.TeilnehmerAnschrift:
                        // The check tests the contact's own Vorname and Nachname, not the TN
                        // names. The TN name is built without a title, so the line reads TN name,
                        // then c/o, then the contact's full name.
                        if (this.Vorname != null && this.Nachname != null)
                        {
                            adresse.AppendLine(VollerName(TNAnrede, TNAnredeId, null, null, TNVorname, TNNachname) + " c/o " + VollerName(Anrede, AnredeId, Titel, TitelId, this.Vorname, this.Nachname));

                        }
                        break;
                    case AdressRolle.Geschaeftsadresse:
                        // Written even when no name line follows; a blank Firmenzusatz leaves a
                        // trailing space.
                        adresse.AppendLine(this.Firma + " " + (!string.IsNullOrWhiteSpace(Firmenzusatz) ? Firmenzusatz : string.Empty));
                        if (this.Vorname != null && this.Nachname != null)
                        {
                            adresse.AppendLine(VollerName(Anrede, AnredeId, Titel, TitelId, this.Vorname, this.Nachname));

                        }

                        break;
                }
                // For a Packstation with a Zusatz, the Zusatz line comes before Strasse. Otherwise
                // a blank Strasse is replaced by a Postfach line.
                if (!string.IsNullOrWhiteSpace(Zusatz) && IsPackstationAdresse)
                {
                    adresse.AppendLine(Zusatz);
                    adresse.AppendLine(Strasse);
                }
                else
                {
                    adresse.AppendLine(string.IsNullOrWhiteSpace(Strasse) ? "Postfach: " + this.Postfach : this.Strasse);
                }
                adresse.Append($"{this.PLZ} {this.Ort}");
                // ToLower makes the check case-insensitive, so DEUTSCHLAND also hides the line.
                // Any other country is printed in upper case on its own line.
                if (!string.IsNullOrWhiteSpace(this.Land) && this.Land.ToLower() != "d" && this.Land.ToLower() != "deutschland")
                {
                    adresse.AppendLine();
                    adresse.Append(this.Land.ToUpper());

                }

                return adresse.ToString();
            }
        }

        /// <summary>
        /// The parameters shadow the properties of the same names, so only the arguments are used.
        /// A non-empty Anrede or Titel string wins over its id, a nonzero id is printed by its enum
        /// member name, and null or 0 adds nothing.
        /// </summary>
        public string VollerName(string Anrede, int? AnredeId, string Titel, int? TitelId, string Vorname, string Nachname)
        {
            var volleranrede = new StringBuilder();
            volleranrede.Append($"{(!string.IsNullOrEmpty(Anrede) ? $"{Anrede}" : AnredeId.GetValueOrDefault() != 0 ? $"{((lorvirex.AcademyOne.Models.Core.Enums.Anrede)AnredeId)}" : string.Empty)}");
            volleranrede.Append($"{(!string.IsNullOrEmpty(Titel) ? $" {Titel}" : TitelId.GetValueOrDefault() != 0 ? $" {((lorvirex.AcademyOne.Models.Core.Enums.Titel)TitelId)}" : string.Empty)}");
            volleranrede.Append($" {Vorname}");
            volleranrede.Append($" {Nachname}");

            // Triple spaces collapse before double ones, so four spaces also end as one. Then
            // enum-style names are expanded, for example ProfDr becomes Prof. Dr. Example: with no
            // Anrede or Titel, Vorname V and Nachname N give " V N", trimmed to "V N".
            return volleranrede.ToString().Replace("   ", " ").Replace("  ", " ").Replace("ProfDr", "Prof. Dr.").Replace("Dr ", "Dr. ").Replace("DiplomIng", "Dipl. -Ing.").Trim();
        }
    }
}
