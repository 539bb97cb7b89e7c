/*
 * Derives the coded value of one university-statistics field for a participant and either stores
 * it or checks the stored value against it. BerechneFeldAsync receives a property whose name
 * contains "Wert" and finds the property of the same name without "Wert" on hochschulstatistik. It
 * builds that property's code from the participant (teilnehmer), the lookup lists on fhr,
 * uppercase members of the class, or the raw text held in the Wert property itself. In write mode
 * the code replaces the stored value. In check mode the stored value is only compared, and a
 * differing field name is added to checkListe. Some branches read or fill other Wert properties
 * (EF017Wert, EF021Wert), so the order in which callers process the fields changes the results.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerHochschulstatistik
    {

        /// <summary>
        /// feld is the raw-input property and isCheck selects compare-only mode. The method returns
        /// nothing useful. Its effects land on hochschulstatistik, on checkListe, and in the EF017
        /// and EF020 branches also on feld's own value. Properties are found by reflection on every
        /// call, so each call scans the full property list again.
        /// </summary>
        private async Task BerechneFeldAsync(PropertyInfo feld, bool isCheck)
        {
            // Every occurrence of "Wert" is removed from the name, so "EF017Wert" maps to "EF017".
            // If no property of that name exists, feldNormal is null and nothing is computed or
            // recorded.
            PropertyInfo feldNormal = hochschulstatistik.GetType().GetProperties().FirstOrDefault(s => s.Name == feld.Name.Replace("Wert", String.Empty));
            // Any exception thrown inside skips both the write and the check for this field. Such
            // exceptions include a null teilnehmer, a failed cast or parse, or a failing
            // conversion inside a lookup predicate. The empty catch below discards them.
            try
            {
                // Only fields whose normal name appears in Columns are handled. Every other field
                // keeps its stored value, even in write mode.
                if (feldNormal != null && Columns.Contains(feldNormal.Name))
                {
                    // In check mode wert starts as the stored code as text, with null becoming "".
                    // A branch that assigns nothing therefore matches the stored value and the
                    // field is not flagged. In write mode wert starts as null, so the same branch
                    // clears the stored code.
                    string checkValue = isCheck ? feldNormal.GetValue(hochschulstatistik)?.ToString() ?? "" : null;
                    var wert = checkValue;
                    // Each case derives the code for one field. Cases stacked on one body apply
                    // the same rule to several fields, and a break inside a nested if leaves the
                    // whole switch.
                    switch (feldNormal.Name)
                    {
                        // EF001, EF003, EF004, EF034 and EF126 take fixed values from class
                        // members or from fhr rather than from participant data.
                        case "EF001":
                            wert = BUNDESLAND;
                            break;
                        case "EF003":
                            wert = fhr.MELDEDATUM;
                            break;
                        case "EF004":
                            wert = HOCHSCHULE;
                            break;
                        case "EF006":
                            // studid is written as a zero-padded twelve-digit number; 42 becomes
                            // "000000000042".
                            wert = studid.ToString("000000000000");
                            break;
                        case "EF007":
                            // The null-conditional keeps a missing participant from throwing in
                            // this branch. A missing participant or salutation gives null.
                            if (teilnehmer?.Anrede != null)
                            {
                                string geschlecht = null;
                                // The salutation is lower-cased before comparing, so "Herr" and
                                // "HERR" both give "1". Either the code digit itself or one of the
                                // listed German words is accepted for each code.
                                if (teilnehmer.Anrede.ToLower() == "1" || teilnehmer.Anrede.ToLower() == "männlich" || teilnehmer.Anrede.ToLower() == "herr")
                                {
                                    geschlecht = "1";
                                }
                                else if (teilnehmer.Anrede.ToLower() == "2" || teilnehmer.Anrede.ToLower() == "weiblich" || teilnehmer.Anrede.ToLower() == "frau")
                                {
                                    geschlecht = "2";
                                }
                                else if (teilnehmer.Anrede.ToLower() == "3" || teilnehmer.Anrede.ToLower() == "divers")
                                {
                                    geschlecht = "3";
                                }
                                else if (teilnehmer.Anrede.ToLower() == "4" || teilnehmer.Anrede.ToLower() == "keine angabe" || teilnehmer.Anrede.ToLower() == "ohne angabe")
                                {
                                    geschlecht = "4";
                                }
                                // An unrecognised salutation leaves geschlecht null, which clears
                                // the field in write mode and flags a non-empty stored code in
                                // check mode.
                                wert = geschlecht;
                            }
                            else
                            {
                                wert = null;
                            }
                            break;
                        case "EF008":
                            // The birth date becomes the digits of day, month and four-digit year
                            // with no separators, in the pattern ddMMyyyy. Without a birth date,
                            // wert keeps its starting value.
                            if (teilnehmer.Geburtsdatum != null)
                            {
                                wert = teilnehmer.Geburtsdatum.Value.ToString("ddMMyyyy");
                            }
                            break;
                        case "EF009":
                            // The first name is reduced to a fixed four-character key. A null
                            // first name leaves wert unchanged.
                            var vorname = teilnehmer.Vorname;
                            if (vorname != null)
                            {
                                // Umlauts become two letters and the listed acute and circumflex
                                // vowels lose their accent before filtering, so "Jörg" becomes
                                // "Joerg" instead of losing the "ö".
                                vorname = vorname.Replace("ä", "ae");
                                vorname = vorname.Replace("ö", "oe");
                                vorname = vorname.Replace("ü", "ue");
                                vorname = vorname.Replace("Ä", "Ae");
                                vorname = vorname.Replace("Ö", "Oe");
                                vorname = vorname.Replace("Ü", "Ue");
                                vorname = vorname.Replace("Á", "A");
                                vorname = vorname.Replace("É", "E");
                                vorname = vorname.Replace("Ó", "O");
                                vorname = vorname.Replace("Ú", "U");
                                vorname = vorname.Replace("á", "a");
                                vorname = vorname.Replace("é", "e");
                                vorname = vorname.Replace("ó", "o");
                                vorname = vorname.Replace("ú", "u");
                                vorname = vorname.Replace("Â", "A");
                                vorname = vorname.Replace("Ê", "E");
                                vorname = vorname.Replace("Ô", "O");
                                vorname = vorname.Replace("Û", "U");
                                vorname = vorname.Replace("â", "a");
                                vorname = vorname.Replace("ê", "e");
                                vorname = vorname.Replace("ô", "o");
                                vorname = vorname.Replace("û", "u");
                                // Every run of characters outside the pattern's class is removed,
                                // including letters not transliterated above such as "ß" or "ë".
                                // Spaces are kept.
                                vorname = Regex.Replace(vorname, @"[^a-zA-z ]+", String.Empty, RegexOptions.Compiled);
                                // The result is always exactly four characters. "Joerg" gives
                                // "Joer", "Al" gives "Al" followed by two spaces, and a name left
                                // empty after filtering gives four spaces.
                                wert = vorname.Length >= 4 ? vorname.Substring(0, 4) : vorname.PadRight(4, ' ');
                            }
                            break;
                        case "EF010":
                            // The first nationality is matched by name, ignoring case, against the
                            // country list. The country Id is written with three digits, so 4
                            // gives "004". If no country matches, wert is unchanged.
                            if (teilnehmer.StaatsangehoerigkeitErste != null)
                            {
                                var land = fhr.LaenderForCalculate.FirstOrDefault(s => s.Name?.ToLower() == teilnehmer.StaatsangehoerigkeitErste.ToLower());
                                if (land != null)
                                {
                                    wert = land.Id.ToString("000");
                                }
                            }
                            break;
                        case "EF011":
                            if (teilnehmer.StaatsangehoerigkeitZweite != null)
                            {
                                // The same case-insensitive name lookup as EF010, applied to the
                                // second nationality.
                                var land = fhr.LaenderForCalculate.FirstOrDefault(s => s.Name?.ToLower() == teilnehmer.StaatsangehoerigkeitZweite.ToLower());
                                if (land != null)
                                {
                                    wert = land.Id.ToString("000");
                                }
                            }
                            break;
                        case "EF012":
                        case "EF013":
                            // An address country equal to "DEUTSCHLAND" in any case is coded by
                            // city. Every other country, including a missing one, is coded by
                            // country. EF012 and EF013 always receive the same value.
                            if ((teilnehmer.HauptAdresseLand?.ToUpper() ?? "") == "DEUTSCHLAND")
                            {
                                // A city matches when its lower-cased name contains the trimmed,
                                // lower-cased town, and the first match wins. A missing town
                                // searches for "", which every name contains, so the first city in
                                // the list is taken.
                                var stadt = fhr.StaedteForCalculate.FirstOrDefault(s => (s.Name ?? "").ToLower().Contains(teilnehmer.HauptAdresseOrt?.Trim().ToLower() ?? ""));
                                if (stadt != null)
                                {
                                    // The two-digit LandID, one-digit BezirkID and two-digit
                                    // StadtID are joined; 9, 1 and 62 give "09162". If no city
                                    // matches, wert keeps its starting value.
                                    wert = $"{stadt.LandID:00}{stadt.BezirkID:0}{stadt.StadtID:00}";
                                }
                            }
                            else
                            {
                                // For other countries, the city list is searched for a name
                                // containing the upper-cased country name. The first hit's LandID
                                // becomes "99" plus three digits, so 12 gives "99012". No hit
                                // gives null, and a null country searches for "" and takes the
                                // first entry.
                                var land = fhr.StaedteForCalculate.FirstOrDefault(s => (s.Name ?? "").ToUpper().Contains(teilnehmer.HauptAdresseLand?.ToUpper() ?? ""));
                                wert = land == null ? null : "99" + land.LandID.ToString("000");
                            }
                            break;
                        case "EF014":
                            // The participant's hearer status takes precedence. The raw text in
                            // the Wert property is used only when that status is null, empty or
                            // whitespace.
                            var hoererver = string.IsNullOrWhiteSpace(teilnehmer.HoererStatus) ? (string)feld.GetValue(hochschulstatistik) : teilnehmer.HoererStatus;
                            if (hoererver is not null)
                            {
                                // Matching is case-insensitive. Any other text, including an empty
                                // string, falls into the default "1". When both sources are null,
                                // wert keeps its starting value.
                                switch (hoererver.ToLower())
                                {
                                    case "1":
                                    case "haupthörer":
                                        {
                                            wert = "1";
                                            break;
                                        }
                                    case "2":
                                    case "zweithörer":
                                        {
                                            wert = "2";
                                            break;
                                        }
                                    case "3":
                                    case "studienkollegiat":
                                        {
                                            wert = "3";
                                            break;
                                        }
                                    default:
                                        {
                                            wert = "1";
                                            break;
                                        }
                                }
                            }
                            break;
                        case "EF017":
                            {
                                // Here the Wert property holds a university name. It is compared
                                // with CompareTo, which applies culture-sensitive rules, and a
                                // result of 0 counts as a match.
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (value is not null && value is not "")
                                {
                                    var hochschule = fhr.HochschulenForCalculate.FirstOrDefault(hf => (hf.Hochschulname ?? "").CompareTo(value) == 0);
                                    if (hochschule is not null)
                                    {
                                        // The matched HochschulenID is left-padded to four
                                        // characters, so "12" gives "0012". An unknown name leaves
                                        // wert unchanged.
                                        wert = (hochschule.HochschulenID ?? "").PadLeft(4, '0');
                                    }
                                }
                                else
                                {
                                    // With no name given, the own institution HOCHSCHULE is used.
                                    // Its list name is written back into the Wert property (null
                                    // if it is not listed), even in check mode, and HOCHSCHULE
                                    // itself becomes the code. EF021, EF028 and EF069 read
                                    // EF017Wert, so they see this filled-in name only when EF017
                                    // was processed before them.
                                    var hohe = fhr.HochschulenForCalculate.FirstOrDefault(s => s.HochschulenID == HOCHSCHULE);
                                    feld.SetValue(hochschulstatistik, hohe?.Hochschulname);
                                    wert = HOCHSCHULE;
                                }
                                break;
                            }
                        case "EF018":
                            {
                                // The name must match a country entry exactly, with case
                                // respected. A match gives the Id as three digits. No match or a
                                // blank value gives null explicitly, so check mode flags any
                                // non-empty stored code in those cases.
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (value is not null && value is not "")
                                {
                                    var zulland = fhr.LaenderForCalculate.FirstOrDefault(lf => lf.Name == value);
                                    if (zulland is not null)
                                    {
                                        wert = zulland.Id.ToString("000");
                                    }
                                    else
                                    {
                                        wert = null;
                                    }
                                }
                                else
                                {
                                    wert = null;
                                }
                            }
                            break;
                        case "EF019":
                            // Only "1", "2" or the lower-case words are taken directly from the
                            // Wert property. The comparison respects case, so "Sommersemester"
                            // falls through to the contract-start rule below.
                            string sem = (string)feld.GetValue(hochschulstatistik);

                            if (sem == "1" || sem == "sommersemester")
                            {
                                wert = "1";
                                break;
                            }
                            else if (sem == "2" || sem == "wintersemester")
                            {
                                wert = "2";
                                break;
                            }


                            if (teilnehmer != null && teilnehmer.VertragBeginn != null)
                            {
                                var aktuelleseme = teilnehmer.VertragBeginn;
                                // The semester containing VertragBeginn decides the code: text
                                // from GetAktuellesSemesterText starting with "SS" gives "1", and
                                // anything else gives "2". Without a participant or contract start
                                // the result is null.
                                wert = Models.Core.Helper.CalculateSemester.GetAktuellesSemesterText(aktuelleseme.Value).StartsWith("SS") ? "1" : "2";
                            }
                            else
                            {
                                wert = null;
                            }
                            break;
                        case "EF020":
                            // The Wert property holds the enrolment year or a date text.
                            string einschreibejahr = (string)feld.GetValue(hochschulstatistik);
                            if (!string.IsNullOrWhiteSpace(einschreibejahr))
                            {
                                DateTime date = DateTime.MinValue;
                                // A parseable date is reduced to its year, using the current
                                // culture's formats. Any other non-blank text is passed on
                                // unchanged.
                                if (DateTime.TryParse(einschreibejahr, out date))
                                {
                                    wert = date.Year.ToString();
                                }
                                else
                                {
                                    wert = einschreibejahr;
                                }
                            }
                            else
                            {
                                // A blank value is replaced by the current year, both as the code
                                // and in the Wert property itself. That write-back also happens in
                                // check mode.
                                string year = DateTime.Today.Year.ToString();
                                feld.SetValue(hochschulstatistik, year);
                                wert = year;
                            }
                            break;
                        case "EF021":
                            {
                                // value is a semester count from the Wert property. It is only
                                // used when EF017Wert names a listed university (CompareTo returns
                                // 0) other than HOCHSCHULE.
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (!string.IsNullOrWhiteSpace(hochschulstatistik.EF017Wert))
                                {
                                    var hochschule = fhr.HochschulenForCalculate.FirstOrDefault(hf => (hf.Hochschulname ?? "").CompareTo(hochschulstatistik.EF017Wert) == 0);
                                    if (hochschule is not null)
                                    {
                                        // For another institution with a non-null value, the
                                        // parsed value is added to the current Fachsemester, or to
                                        // 1 without a contract start. For example, "3" and a
                                        // Fachsemester of 2 give "05". Unparsable text leaves wert
                                        // unchanged.
                                        if (value != null && hochschule.HochschulenID != HOCHSCHULE)
                                        {
                                            if (int.TryParse(value, out int currentSem))
                                            {
                                                wert = (currentSem + (teilnehmer.VertragBeginn == null ? 1 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today))).ToString("00");
                                            }
                                        }
                                        else
                                        {
                                            // For the own institution, or with no value, only the
                                            // current Fachsemester counts, and no contract start
                                            // gives "00". If EF017Wert is blank or names an
                                            // unlisted university, none of this runs and wert
                                            // keeps its starting value.
                                            wert = (teilnehmer.VertragBeginn == null ? 0 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today)).ToString("00");
                                        }
                                    }
                                }
                            }
                            break;
                        case "EF022":
                            string anzahl = (string)feld.GetValue(hochschulstatistik);
                            // A numeric Wert value is added to the participant's earlier leave
                            // semesters and left-padded to two digits, so "1" plus 2 gives "03".
                            // Blank or non-numeric input gives "00".
                            if (!string.IsNullOrWhiteSpace(anzahl) && int.TryParse(anzahl, out int anzsemester))
                            {
                                var nun = teilnehmer.AnzahlBisherigeUrlaubssemester;
                                wert = (anzsemester + nun).ToString().PadLeft(2, '0');
                                break;
                            }
                            else
                            {
                                wert = "00";
                                break;
                            }
                        case "EF025":
                            var abschlus = (string)feld.GetValue(hochschulstatistik);
                            // The value is left-padded to two digits, so "5" gives "05". Blank
                            // input gives "00".
                            wert = !string.IsNullOrWhiteSpace(abschlus) ? abschlus.PadLeft(2, '0') : "00";
                            break;
                        case "EF023":
                        case "EF024":
                            // Non-blank raw text is copied unchanged to EF023 or EF024. Blank text
                            // leaves wert at its start.
                            var anteil = (string)feld.GetValue(hochschulstatistik);
                            if (!string.IsNullOrWhiteSpace(anteil))
                            {
                                wert = anteil;
                            }
                            break;
                        case "EF026":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                // The text is converted inside the predicate, so non-numeric text
                                // throws as soon as the first entry is compared. The outer catch
                                // then leaves the field untouched. A found Id is written with two
                                // digits, and an unknown Id leaves wert unchanged.
                                var gruende = fhr.StudienunterbrechungsartForCalculate.FirstOrDefault(s => s.Id == Convert.ToInt32(value));
                                if (gruende == null)
                                {
                                    break;
                                }
                                wert = gruende.Id.ToString("00");
                                break;
                            }
                        case "EF028":
                            // sem1 marks StatusId "k" with 5. fachsemester defaults to 1 without a
                            // contract start. currentsemester stays -1 unless EF017Wert names a
                            // listed university.
                            int sem1 = 0;
                            string grund = string.Empty;
                            if (teilnehmer.StatusId == "k")
                            {
                                sem1 = 5;
                            }
                            int fachsemester = teilnehmer.VertragBeginn == null ? 1 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today);
                            int currentsemester = -1;

                            // This repeats the semester sum of the EF021 branch, but it reads the
                            // stored EF021Wert text instead of this field's own Wert property. The
                            // value 0 results when the university is HOCHSCHULE or the text is
                            // blank and there is no contract start.
                            string vFS = hochschulstatistik.EF021Wert;
                            if (!string.IsNullOrWhiteSpace(hochschulstatistik.EF017Wert))
                            {
                                var hochschule = fhr.HochschulenForCalculate.FirstOrDefault(hf => (hf.Hochschulname ?? "").CompareTo(hochschulstatistik.EF017Wert) == 0);
                                if (hochschule != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(vFS) && hochschule.HochschulenID != HOCHSCHULE)
                                    {
                                        if (int.TryParse(vFS, out int currentSem))
                                        {
                                            currentsemester = currentSem + (teilnehmer.VertragBeginn == null ? 1 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today));
                                        }
                                    }
                                    else
                                    {
                                        currentsemester = teilnehmer.VertragBeginn == null ? 0 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today);
                                    }
                                }
                            }

                            // The first true branch wins, so the order sets precedence. Status "k"
                            // with a Fachsemester of at least 1, and status "o" or "m", give "5"
                            // before leave ("4") is looked at. Next comes "2" for a first
                            // Fachsemester when the first enrolment was at another institution,
                            // then "3" for a later Fachsemester, then "1" for the first. A
                            // Fachsemester of 0 or below ends in the empty string. For example, a
                            // status other than "k", "o" or "m", not on leave, with Fachsemester 3
                            // gives "3".
                            if (sem1 == 5 && hochschuleDerAktuellenErsteinschreibung.ToString() != HOCHSCHULE && fachsemester == 1 && currentsemester > 0)
                            {
                                grund = "5";
                            }
                            else if (sem1 == 5 && fachsemester >= 1)
                            {
                                grund = "5";
                            }
                            else if (teilnehmer.StatusId == "o" || teilnehmer.StatusId == "m")
                            {
                                grund = "5";
                            }
                            else if (teilnehmer.IsImUrlaubssemester)
                            {
                                grund = "4";
                            }
                            else if (hochschuleDerAktuellenErsteinschreibung.ToString() != HOCHSCHULE && fachsemester == 1 && currentsemester >= 0)
                            {
                                grund = "2";
                            }
                            else if (fachsemester > 1)
                            {
                                grund = "3";
                            }
                            else if (fachsemester == 1)
                            {
                                grund = "1";
                            }
                            else
                            {
                                grund = string.Empty;
                            }
                            wert = grund;
                            break;
                        case "EF029":
                            {
                                // The result is built in three passes, and each pass may overwrite
                                // the one before. First comes the reason from the Wert property or
                                // the participant, then the leave reason, then the status.
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (!string.IsNullOrWhiteSpace(value))
                                {
                                    var grundEx = fhr.GruendeExmatrikulationForCalculate.FirstOrDefault(fg => fg.Name == value);
                                    // A reason name not found in the list gives "9". A found entry
                                    // gives its Id without padding.
                                    wert = grundEx == null ? "9" : grundEx.Id.ToString();
                                }
                                else
                                {
                                    // Blank input falls back to the participant's own reason
                                    // number. If that is null too, wert keeps its start.
                                    var grundEx = teilnehmer.GrundExmatrikulation;
                                    if (grundEx != null)
                                    {
                                        wert = grundEx.Value.ToString();
                                    }
                                }

                                // A participant on leave gets the Id of the leave entry named in
                                // the current-leave note, replacing the reason above. A blank or
                                // unknown note gives "9".
                                if (teilnehmer.IsImUrlaubssemester)
                                {
                                    string stringurlaub = teilnehmer.AnmerkungAktuellesUrlaubssemester;
                                    if (!string.IsNullOrWhiteSpace(stringurlaub))
                                    {
                                        var urlaub = fhr.BeurlaubungForCalculate.FirstOrDefault(a => a.Name == stringurlaub);
                                        wert = urlaub == null ? "9" : urlaub.Id.ToString();
                                    }
                                    else
                                    {
                                        wert = "9";
                                    }
                                }

                                // Status "o" forces "9" and status "m" forces "1", overriding both
                                // earlier passes. Other statuses keep what the passes produced.
                                if (teilnehmer.StatusId == "o")
                                {
                                    wert = "9";
                                    break;
                                }
                                else if (teilnehmer.StatusId == "m")
                                {
                                    wert = "1";
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        case "EF030":
                            wert = "2";
                            break;
                        case "EF031":
                            // which flags AbschlusstypId 2. dualKombination is true only for the
                            // three listed subject-combination codes.
                            var which = teilnehmer.AbschlusstypId == 2;
                            var dualKombination = new[] { "270", "C29", "D87" }.Contains(teilnehmer.Studienfachmerkmalskombination);
                            switch (teilnehmer.VariantenBeschreibung?.ToLower())
                            {
                                // Without a description, Lehrgangsform 10 gives "4" or "5"
                                // depending on dualKombination, 9 gives "2", and anything else
                                // gives "1". AbschlusstypId is not consulted in this case.
                                case null:
                                    {
                                        wert = teilnehmer.Lehrgangsform == 10 ? (dualKombination ? "4" : "5") : teilnehmer.Lehrgangsform == 9 ? "2" : "1";
                                        break;
                                    }
                                case "vollzeitstudium":
                                    {
                                        wert = "1";
                                        break;
                                    }
                                case "teilzeitstudium":
                                    {
                                        wert = "2";
                                        break;
                                    }
                                // This description gives "7" for AbschlusstypId 2 whatever the
                                // combination. Otherwise it gives "4" or "5".
                                case "duales vollzeit-studium":
                                    {
                                        wert = which ? "7" : dualKombination ? "4" : "5";
                                        break;
                                    }
                                default:
                                    {
                                        // Any other description behaves like the null case, except
                                        // that Lehrgangsform 10 with AbschlusstypId 2 gives "7".
                                        // For example, an unlisted description with Lehrgangsform
                                        // 10 and AbschlusstypId 2 gives "7".
                                        wert = teilnehmer.Lehrgangsform == 10 ? (which ? "7" : dualKombination ? "4" : "5") : teilnehmer.Lehrgangsform == 9 ? "2" : "1";
                                        break;
                                    }
                            }
                            break;
                        case "EF032":
                        case "EF038":
                            // Both fields get the current Fachsemester as two digits, so 4 gives
                            // "04". Without a contract start they get the empty string.
                            wert = teilnehmer.VertragBeginn == null ? "" : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today).ToString("00");
                            break;
                        case "EF033":
                            string dokumente = (string)feld.GetValue(hochschulstatistik);
                            if (dokumente == null)
                            {
                                break;
                            }
                            // Only the last '~'-separated segment names the enrolment type, so
                            // "a~b" looks up "b". Text without '~' is used whole, and a null text
                            // leaves wert unchanged.
                            string[] kombi = dokumente.Split('~');

                            var eink = fhr.EinschreibungsartForCalculate.FirstOrDefault(s => s.Name == kombi.LastOrDefault());

                            // For AbschlusstypId 2, enrolment types 1 and 2 give "290" and any
                            // other known type gives "790". An unknown type falls through to the
                            // general mapping below.
                            if (teilnehmer != null && teilnehmer.AbschlusstypId != null && teilnehmer.AbschlusstypId == 2)
                            {
                                if (eink?.Id == 1)
                                {
                                    wert = "290";
                                    break;
                                }
                                if (eink?.Id == 2)
                                {
                                    wert = "290";
                                    break;
                                }
                                if (eink is not null)
                                {
                                    wert = "790";
                                    break;
                                }
                            }
                            // The general mapping gives "184" for type 1, "284" for type 2, "790"
                            // for any other known type, and the empty string when no type matched.
                            if (eink?.Id == 1)
                            {
                                wert = "184";
                            }
                            else if (eink?.Id == 2)
                            {
                                wert = "284";
                            }
                            else if (eink is not null)
                            {
                                wert = "790";
                            }
                            else
                            {
                                wert = string.Empty;
                            }
                            break;
                        case "EF034":
                            wert = ORT_ABSCHLUSSPRUEFUNG;
                            break;
                        case "EF035":
                            if (teilnehmer.StudiengangDauerMonate != null)
                            {
                                // The duration in months divided by 6 is written with two digits,
                                // so 36 gives "06". A null duration leaves wert unchanged.
                                wert = (teilnehmer.StudiengangDauerMonate.Value / 6).ToString("00");
                            }
                            break;
                        case "EF036":
                            // A non-blank subject combination is copied as is. Otherwise wert
                            // keeps its start.
                            if (!string.IsNullOrWhiteSpace(teilnehmer.Studienfachmerkmalskombination))
                            {
                                wert = teilnehmer.Studienfachmerkmalskombination;
                            }
                            break;
                        case "EF060":
                            string hochs = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(hochs))
                            {
                                break;
                            }
                            // The university name is matched with CompareTo returning 0, and the
                            // id is left-padded to four characters. An unknown name gives null,
                            // and blank input leaves wert unchanged.
                            var ss = fhr.HochschulenForCalculate.FirstOrDefault(hf => (hf.Hochschulname ?? "").CompareTo(hochs) == 0);
                            wert = ss != null ? (ss.HochschulenID ?? "").PadLeft(4, '0') : null;

                            break;
                        case "EF061":
                            string landW = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(landW))
                            {
                                break;
                            }
                            // The country name must match exactly. The Id is written with three
                            // digits, and an unknown name gives null.
                            var ls = fhr.LaenderForCalculate.FirstOrDefault(lf => landW == lf.Name);
                            wert = ls != null ? ls.Id.ToString("000") : null;

                            break;
                        case "EF062":
                        case "EF073":
                        case "EF091":
                        case "EF105":
                        case "EF147":
                        case "EF184":
                            string sa = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(sa))
                            {
                                break;
                            }
                            // The text must hold exactly three '~'-separated parts: Abschlussart,
                            // Abschluss and the enrolment-type name. Any other count leaves wert
                            // unchanged.
                            string[] saparr = sa.Split('~');
                            if (saparr.Length is not 3)
                            {
                                break;
                            }

                            // An unknown enrolment-type name yields Id 0.
                            int einschreibeart = fhr.EinschreibungsartForCalculate.FirstOrDefault(s => s.Name == saparr[2])?.Id ?? 0;
                            // An entry matches only when both text parts are equal and its
                            // StudiumArtID is set and equals the enrolment-type Id. Entries
                            // without a StudiumArtID never match.
                            var saber = fhr.AngestrebterAbschlussForCalculate.FirstOrDefault(s =>
                            {
                                if (s.Abschlussart == saparr[0] && s.Abschluss == saparr[1])
                                    if (s.StudiumArtID != null)
                                        return s.StudiumArtID == einschreibeart;

                                return false;
                            });
                            if (saber is null)
                            {
                                break;
                            }
                            // The first matching entry's AbschlusspruefungID is used unchanged. No
                            // match leaves wert at its start.
                            wert = saber.AbschlusspruefungID;
                            break;
                        case "EF067":
                            if (teilnehmer.VertragBeginn == null)
                            {
                                break;
                            }
                            // Both bounds come from GetVorherSemesterBeginnDatum as text and are
                            // read back with DateTime.Parse, so they depend on the current
                            // culture's date format. A failed parse ends in the outer catch.
                            DateTime semBegin = DateTime.Parse(Models.Core.Helper.CalculateSemester.GetVorherSemesterBeginnDatum(teilnehmer.VertragBeginn.Value));
                            // The end date falls back from KuendigungDatum to VertragEnde to
                            // today.
                            DateTime endteilnahme = DateTime.Parse(Models.Core.Helper.CalculateSemester.GetVorherSemesterBeginnDatum(teilnehmer.KuendigungDatum ?? teilnehmer.VertragEnde ?? DateTime.Today));
                            int sem2020 = 0;
                            if (teilnehmer.StudiengangDauerMonate != null)
                            {
                                // The count starts at the planned duration in semesters (months
                                // divided by 6), or 0 when the duration is unknown.
                                sem2020 = (int)(teilnehmer.StudiengangDauerMonate / 6);
                            }
                            DateTime sem11920 = new DateTime(2020, 4, 1);
                            DateTime sem12021 = new DateTime(2021, 4, 1);
                            DateTime sem22020 = new DateTime(2020, 10, 1);
                            DateTime sem22021 = new DateTime(2021, 10, 1);

                            // Each of the four fixed semester-start dates that lies within
                            // semBegin and endteilnahme, both bounds included, adds one. For
                            // example, 36 months gives 6, and two fixed dates in range give "08".
                            if (sem11920 >= semBegin && sem11920 <= endteilnahme)
                            {
                                sem2020++;
                            }
                            if (sem12021 >= semBegin && sem12021 <= endteilnahme)
                            {
                                sem2020++;
                            }
                            if (sem22020 >= semBegin && sem22020 <= endteilnahme)
                            {
                                sem2020++;
                            }
                            if (sem22021 >= semBegin && sem22021 <= endteilnahme)
                            {
                                sem2020++;
                            }
                            wert = sem2020.ToString("00");
                            break;
                        case "EF069":
                            // fache and currents are computed exactly as fachsemester and
                            // currentsemester in the EF028 branch, again reading EF017Wert and
                            // EF021Wert.
                            int semteil = 0;
                            if (teilnehmer.StatusId == "k")
                            {
                                semteil = 5;
                            }

                            int fache = teilnehmer.VertragBeginn == null ? 1 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today);
                            int currents = -1;

                            string vFSString = hochschulstatistik.EF021Wert;
                            if (!string.IsNullOrWhiteSpace(hochschulstatistik.EF017Wert))
                            {
                                var hochschule = fhr.HochschulenForCalculate.FirstOrDefault(hf => (hf.Hochschulname ?? "").CompareTo(hochschulstatistik.EF017Wert) == 0);
                                if (hochschule != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(vFSString) && hochschule.HochschulenID != HOCHSCHULE)
                                    {
                                        if (int.TryParse(vFSString, out int currentSem))
                                        {
                                            currents = currentSem + (teilnehmer.VertragBeginn == null ? 1 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today));
                                        }
                                    }
                                    else
                                    {
                                        currents = teilnehmer.VertragBeginn == null ? 0 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today);
                                    }
                                }
                            }
                            // For status "k" (semteil 5), a first enrolment at another institution
                            // needs currents above 0 to give "2". For other statuses, currents of
                            // 0 is enough. In both paths a Fachsemester above 1 gives "1" and
                            // every remaining case gives null.
                            if (semteil == 5)
                            {
                                if (hochschuleDerAktuellenErsteinschreibung.ToString() != HOCHSCHULE && fache == 1 && currents > 0)
                                {
                                    wert = "2";
                                }
                                else if (fache == 1)
                                {
                                    wert = null;
                                }
                                else if (fache > 1)
                                {
                                    wert = "1";
                                }
                                else
                                {
                                    wert = null;
                                }
                            }
                            else
                            {
                                if (hochschuleDerAktuellenErsteinschreibung.ToString() != HOCHSCHULE && fache == 1 && currents >= 0)
                                {
                                    wert = "2";
                                }
                                else if (fache > 1)
                                {
                                    wert = "1";
                                }
                                else if (fache == 1)
                                {
                                    wert = null;
                                }
                                else
                                {
                                    wert = null;
                                }
                            }
                            break;
                        case "EF070":
                            int teilsem = teilnehmer.VertragBeginn == null ? 0 : Models.Core.Helper.CalculateSemester.GetFachsemester(teilnehmer.VertragBeginn.Value, null, DateTime.Today);
                            // A Fachsemester above 1 gives "1". Otherwise wert keeps its start,
                            // which clears the field in write mode.
                            if (teilsem > 1)
                            {
                                wert = "1";
                            }
                            break;
                        case "EF071":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }

                                // The university name is matched with CompareTo returning 0 and
                                // the id is padded to four characters. An unknown name gives null.
                                var hochschuleAlt = fhr.HochschulenForCalculate.FirstOrDefault(hf => (hf.Hochschulname ?? "").CompareTo(value) == 0);
                                wert = hochschuleAlt != null ? (hochschuleAlt.HochschulenID ?? "").PadLeft(4, '0') : null;
                                break;
                            }
                        case "EF072":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }

                                // The country name must match exactly, and the Id is written with
                                // three digits. An unknown name gives null.
                                var landAlt = fhr.LaenderForCalculate.FirstOrDefault(lf => lf.Name == value);
                                wert = landAlt != null ? landAlt.Id.ToString("000") : null;
                                break;
                            }
                        case "EF074":
                        case "EF075":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                // The subject is matched by exact name.
                                var sfachA = fhr.StudienfachForCalculate.FirstOrDefault(sf => sf.Name == value);
                                // The subject's Signatur is left-padded to three characters, so
                                // "7" gives "007". An unknown subject or a blank Signatur gives
                                // the empty string.
                                wert = string.IsNullOrWhiteSpace(sfachA?.Signatur) ? string.Empty : sfachA.Signatur.PadLeft(3, '0');
                                break;
                            }
                        case "EF089":
                        case "EF103":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                // Here the text is an id, not a name. It is looked up by exact
                                // HochschulenID and returned padded to four characters, so "12"
                                // gives "0012" only when an entry has the id "12". Otherwise the
                                // result is null.
                                var landMe = fhr.HochschulenForCalculate.FirstOrDefault(lf => lf.HochschulenID == value);
                                wert = landMe != null ? (landMe.HochschulenID ?? "").PadLeft(4, '0') : null;
                                break;
                            }
                        case "EF090":
                        case "EF104":
                        case "EF135":
                        case "EF139":
                            {
                                string hochschAltLand = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(hochschAltLand))
                                {
                                    break;
                                }
                                // The country name must match exactly, and the Id is written with
                                // three digits. An unknown name gives null.
                                var landHochschA = fhr.LaenderForCalculate.FirstOrDefault(lf => hochschAltLand == lf.Name);
                                wert = landHochschA != null ? landHochschA.Id.ToString("000") : null;
                                break;
                            }
                        case "EF097":
                        case "EF111":
                        case "EF157":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                // The result name is matched exactly and its Id is written without
                                // padding. An unknown name leaves wert unchanged.
                                var bew = fhr.ErgebnisseForCalculate.FirstOrDefault(s => s.Name == value);
                                if (bew == null)
                                {
                                    break;
                                }
                                wert = bew.Id.ToString();
                                break;
                            }
                        case "EF098":
                        case "EF112":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                // The grade name is matched exactly and its Id is written without
                                // padding. An unknown name leaves wert unchanged.
                                var noten = fhr.NotenForCalculate.FirstOrDefault(s => s.Name == value);
                                if (noten == null)
                                {
                                    break;
                                }
                                wert = noten.Id.ToString();
                                break;
                            }
                        case "EF158":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                var noten = fhr.NotenForCalculate.FirstOrDefault(s => s.Name == value);
                                if (noten != null)
                                {
                                    wert = noten.Id.ToString();
                                    break;
                                }
                                // When the text names no grade, the participant's module average
                                // is rounded to a whole number with halves going away from zero,
                                // so 2.5 gives "3". With no average, wert keeps its start.
                                var schnitt = teilnehmer.ModulDurchschnittNote;
                                if (schnitt == null)
                                {
                                    break;
                                }

                                wert = Convert.ToString(Math.Round((double)schnitt, 0, MidpointRounding.AwayFromZero));
                                break;
                            }
                        case "EF109":
                        case "EF095":
                            string nasemester = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(nasemester))
                            {
                                break;
                            }
                            // Non-blank text is left-padded to two digits, so "3" gives "03".
                            wert = nasemester.PadLeft(2, '0');
                            break;
                        case "EF110":
                        case "EF096":
                        case "EF117":
                            string ersteuni = (string)feld.GetValue(hochschulstatistik);
                            if (ersteuni == null)
                            {
                                break;
                            }

                            // A parseable date gives its year. Other text is left-padded to four
                            // digits, so "998" gives "0998". Only null is skipped, so an empty
                            // string gives "0000".
                            if (DateTime.TryParse(ersteuni, out DateTime datumUni))
                            {
                                wert = datumUni.Year.ToString();
                            }
                            else
                            {
                                wert = ersteuni.PadLeft(4, '0');
                            }

                            break;
                        case "EF118":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                string zug = string.Empty;
                                // A value ending in a space is matched against the names with line
                                // breaks removed. Other values are matched exactly first and only
                                // then against names without line breaks. A found Id is written
                                // with two digits, and no match gives the empty string.
                                if (value[value.Length - 1].Equals(' '))
                                {
                                    // The cleaned names are assigned to the items of a new list
                                    // built from the lookup list, and that list is then searched.
                                    var zugangsberechtigungen = new List<HochschulstatistikListZugangsberechtigungViewModel>(fhr.ZugangsberechtigungForCalculate);
                                    foreach (HochschulstatistikListZugangsberechtigungViewModel zu in zugangsberechtigungen)
                                    {
                                        zu.Name = (zu.Name ?? "").Replace(Environment.NewLine, string.Empty);
                                    }

                                    var zugang = zugangsberechtigungen.FirstOrDefault(a => a.Name == value);
                                    zug = zugang == null ? "" : zugang.Id.ToString("00");
                                }
                                else
                                {
                                    var zugang = fhr.ZugangsberechtigungForCalculate.FirstOrDefault(a => a.Name == value);
                                    zug = zugang == null ? "" : zugang.Id.ToString("00");
                                    if (string.IsNullOrWhiteSpace(zug))
                                    {
                                        var zugangsberechtigungen = new List<HochschulstatistikListZugangsberechtigungViewModel>(fhr.ZugangsberechtigungForCalculate);
                                        foreach (HochschulstatistikListZugangsberechtigungViewModel zugaber in zugangsberechtigungen)
                                        {
                                            zugaber.Name = (zugaber.Name ?? "").Replace(Environment.NewLine, string.Empty);
                                        }

                                        var zugangneu = zugangsberechtigungen.FirstOrDefault(a => a.Name == value);
                                        zug = zugangneu == null ? "" : zugangneu.Id.ToString("00");
                                    }
                                }
                                wert = zug;
                                break;
                            }
                        case "EF119":
                            {
                                string value = (string)feld.GetValue(hochschulstatistik);
                                if (value == null)
                                {
                                    break;
                                }
                                // The text is compared with each city's five-digit code, and a
                                // match returns that same code. Otherwise a country whose
                                // three-digit Id equals the text gives "99" plus that Id, so "012"
                                // gives "99012". Anything else, including blank text, gives
                                // "99999".
                                var stadt = fhr.StaedteForCalculate.FirstOrDefault(s => $"{s.LandID:00}{s.BezirkID:0}{s.StadtID:00}" == value);
                                wert = stadt != null ? $"{stadt.LandID:00}{stadt.BezirkID:0}{stadt.StadtID:00}" : (fhr.LaenderForCalculate.FirstOrDefault(l => l.Id.ToString("000") == value) is { } landStadt ? "99" + landStadt.Id.ToString("000") : "99999");
                                break;
                            }
                        case "EF122":
                        case "EF123":
                            // The raw value is copied as text, with null becoming the empty
                            // string.
                            var ausl = feld.GetValue(hochschulstatistik)?.ToString() ?? "";
                            wert = ausl;
                            break;
                        case "EF126":
                            wert = PRUEFUNGSAMT;
                            break;
                        case "EF163":
                            {
                                var value = (string)feld.GetValue(hochschulstatistik);
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    break;
                                }
                                var pruefungA = fhr.PruefungsamtForCalculate.FirstOrDefault(pf => pf.Name == value);
                                // The office is matched by exact name and its Kennziffer is
                                // written with seven digits, so 123 gives "0000123". An unknown
                                // name gives null.
                                wert = pruefungA?.Kennziffer.ToString("0000000");
                                break;
                            }
                        case "EF132":
                            // Raw credit text wins. Otherwise the participant's credit points are
                            // cast to int and written without padding, and null credit points
                            // leave wert unchanged.
                            string credit = (string)feld.GetValue(hochschulstatistik);
                            if (!string.IsNullOrWhiteSpace(credit))
                            {
                                wert = credit;
                            }
                            else
                            {
                                var cred = teilnehmer.TeilnehmerCreditPoints;
                                if (cred != null)
                                {
                                    wert = ((int)cred).ToString();
                                }
                            }

                            break;
                        case "EF136":
                        case "EF140":
                            string ausu = (string)feld.GetValue(hochschulstatistik);
                            // Non-blank text is left-padded to two digits. Blank text gives null.
                            wert = !string.IsNullOrWhiteSpace(ausu) ? ausu.PadLeft(2, '0') : null;
                            break;
                        case "EF137":
                            var aus = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(aus))
                            {
                                break;
                            }
                            // The stay is matched by exact name and its Id is left-padded to two
                            // digits. An unknown name leaves wert unchanged.
                            var ausland = fhr.AuslandAufenthaltForCalculate.FirstOrDefault(fus => fus.Name == aus);
                            if (ausland == null)
                            {
                                break;
                            }
                            wert = ausland.Id.ToString().PadLeft(2, '0');
                            break;
                        case "EF138":
                            var landmo = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(landmo))
                            {
                                break;
                            }
                            // The mobility programme is matched by exact name and its Id is
                            // left-padded to two digits. An unknown name leaves wert unchanged.
                            var landMo = fhr.MobilitaetsprogrammForCalculate.FirstOrDefault(lf => lf.Name == landmo);
                            if (landMo == null)
                            {
                                break;
                            }
                            wert = landMo.Id.ToString().PadLeft(2, '0');
                            break;
                        case "EF150":

                            // Only status "m" gets the subject combination, and every other status
                            // gets null. Status "m" with a blank combination keeps the starting
                            // value.
                            if (teilnehmer.StatusId == "m")
                            {
                                if (string.IsNullOrWhiteSpace(teilnehmer.Studienfachmerkmalskombination))
                                {
                                    break;
                                }
                                wert = teilnehmer.Studienfachmerkmalskombination;
                            }
                            else
                            {
                                wert = null;
                            }
                            break;
                        case "EF152":
                            // Only status "m" gets the duration in semesters (months divided by 6,
                            // two digits). Other statuses get null, and "m" without a duration
                            // keeps the start.
                            if (teilnehmer.StatusId == "m")
                            {
                                var dauer = teilnehmer.StudiengangDauerMonate;
                                if (dauer == null)
                                {
                                    break;
                                }
                                wert = (teilnehmer.StudiengangDauerMonate.Value / 6).ToString("00");
                            }
                            else
                            {
                                wert = null;
                            }
                            break;
                        case "EF155":
                            string zeugnis = (string)feld.GetValue(hochschulstatistik);
                            // Raw text wins. Otherwise the certificate month is written with two
                            // digits, so month 3 gives "03", and no certificate date leaves wert
                            // unchanged.
                            if (!string.IsNullOrWhiteSpace(zeugnis))
                            {
                                wert = zeugnis;
                                break;
                            }
                            if (teilnehmer.DatumZeugnis == null)
                            {
                                break;
                            }
                            DateTime datum = teilnehmer.DatumZeugnis.Value;
                            wert = datum.Month.ToString("00");
                            break;
                        case "EF164":
                        case "EF165":
                            var stageber = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(stageber))
                            {
                                break;
                            }
                            // Non-blank text is left-padded to two digits.
                            wert = stageber.PadLeft(2, '0');
                            break;
                        case "EF131":
                        case "EF168":
                            var verb = (string)feld.GetValue(hochschulstatistik);
                            if (string.IsNullOrWhiteSpace(verb))
                            {
                                break;
                            }
                            // Non-blank raw text is copied unchanged.
                            wert = verb;
                            break;
                        case "EF156":
                            var grad = (string)feld.GetValue(hochschulstatistik);
                            // Raw text is left-padded to four characters. Otherwise the
                            // certificate year is used, and with neither, wert keeps its start.
                            if (!string.IsNullOrWhiteSpace(grad))
                            {
                                wert = grad.PadLeft(4, '0');
                            }
                            else if (teilnehmer.DatumZeugnis != null)
                            {
                                DateTime zeugnisDatum = teilnehmer.DatumZeugnis.Value;
                                wert = zeugnisDatum.Year.ToString();
                            }
                            break;
                        // These fields, and any field without its own case, have no rule. In check
                        // mode they are never flagged, and in write mode their stored value is set
                        // to null.
                        case "EF166":
                        case "EF167":
                        case "EF169":
                        case "EF170":
                        case "EF171":
                        case "EF172":
                        case "EF173":
                        case "EF174":
                        case "EF175":
                        case "EF176":
                        case "EF177":
                        case "EF178":
                        case "EF179":
                        case "EF180":
                        case "EF181":
                        case "EF182":
                        case "EF183":
                        case "EF185":
                        case "EF186":
                        case "EF187":
                        case "EF188":
                        case "EF189":
                        case "EF190":
                        case "EF191":
                        case "EF192":
                        case "EF193":
                        case "EF194":
                        case "EF195":
                        case "EF196":
                        case "EF197":
                        case "EF198":
                        case "EF199":
                        default:
                            break;
                    }

                    if (isCheck)
                    {
                        // Check mode compares as text, with null treated as empty, and records the
                        // field name in checkListe when the two differ. Nothing is written to
                        // feldNormal, though the EF017 and EF020 branches may already have written
                        // to feld.
                        if ((wert ?? "") != (feldNormal.GetValue(hochschulstatistik)?.ToString() ?? ""))
                        {
                            checkListe.Add(feldNormal.Name);
                        }
                    }
                    else
                    {
                        // Write mode always assigns, so a null wert clears the stored code.
                        feldNormal.SetValue(hochschulstatistik, wert);
                    }
                }
            }
            catch
            {
            }
            // The method contains no other await, so the whole switch runs synchronously on the
            // caller's thread. Task.Yield only makes the returned task complete after control has
            // gone back to the caller.
            await Task.Yield();
        }
    }
}
