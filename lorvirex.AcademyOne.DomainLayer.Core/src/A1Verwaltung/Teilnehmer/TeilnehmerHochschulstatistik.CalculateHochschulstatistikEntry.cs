/*
 * Builds or updates the university statistics record for one student and course key. Reference
 * lists (countries, cities, universities and code tables) are cached on the instance and loaded at
 * the same time as the student's info. The record is then read from the database or created with
 * fixed defaults. Each record property whose name ends in "Wert" is paired by reflection with the
 * student view model property of the same name without that suffix, and a per-field switch turns
 * the view model value into a code string, with the properties processed in parallel. The record
 * is saved only when isCheck is false.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Hochschulstatistik;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Models.Core.Helper;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Collections.Concurrent;
using System.Reflection;
using static lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer.TeilnehmerHochschulstatistik;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;
public partial class TeilnehmerHochschulstatistik
{
    /// <summary>
    /// Returns an empty list early when ef is null or empty, or when no student info is found.
    /// Otherwise it returns checkListe once the record has been computed and, unless isCheck is
    /// set, saved. forceLoad reloads the cached reference lists even when they are already filled.
    /// </summary>
    public async Task<List<string>> CalculateHochschulstatistikEntryAsync(int studid, string kurskey,
        List<string>? ef, bool isCheck, bool forceLoad = false)
    {
        var checkListe = new List<string>();

        // This early return happens before any query or database context, so nothing is loaded or
        // written unless ef has at least one entry.
        if (ef == null || !ef.Any()) return new List<string>();


        checkListe = new List<string>();
        HochschulstatistikTeilnehmerInfoViewModel? teilnehmer = null;
        // The reference lists are kept on the instance and reloaded only when the country list is
        // empty or forceLoad is set. The student info is fetched inside this branch, or after it
        // otherwise; if it stays null, the method returns at the check further down.
        if (!this.LaenderForCalculate.Any() || forceLoad)
        {

            // All reference queries and the student info query are started before any is awaited,
            // so they run at the same time instead of one after another.
            var lTask = this.GetLaender();
            var staedteTask = this.GetStaedte();
            var hchsulberechtigungenTask = this.GetHochschulberechtigung();
            var hchschulenTask = this.GetHochschulen();


            var unterbrechungsartTask = this.GetStudienunterbrechungsart();
            var gruendeExmatrikulationTask = GetGruendeExmatrikulation();
            var einschreibungsartTask = GetEinschreibungsart();
            var studienabschlussTask = GetAngestrebterAbschluss();
            var ergebnisTask = GetErgebnis();
            var noteTask = GetNoten();
            var pruefungsamtTask = GetPruefungsamt();
            var auslandTask = GetArtDesAuslandsaufenthaltes();
            var mobilitaetprogrammTask = GetArtDesMobilitaetsprogramms();
            var beurlaubunsgartTask = GetBeurlaubungsart();
            var abschlussberechtigungTask = GetAbschlussBerechtigungen();
            var studienfachTask = GetStudienfaecher();

            var teilnehnemInfoTask = this.GetTeilnehmerInfos(studid, kurskey);

            // If any task faults, this await throws before the assignments below run, so the
            // cached lists keep their previous contents.
            await Task.WhenAll(
               lTask,
                staedteTask,
                hchsulberechtigungenTask,
                hchschulenTask,
                unterbrechungsartTask,
                gruendeExmatrikulationTask,
                einschreibungsartTask,
                studienabschlussTask,
                ergebnisTask,
                noteTask,
                pruefungsamtTask,
                auslandTask,
                mobilitaetprogrammTask,
                beurlaubunsgartTask,
                abschlussberechtigungTask,
                studienfachTask,

                teilnehnemInfoTask);

            // Every task has completed at this point, so reading Result does not block.
            this.LaenderForCalculate = lTask.Result;
            this.StaedteForCalculate = staedteTask.Result;
            this.ZugangsberechtigungForCalculate = hchsulberechtigungenTask.Result;
            this.HochschulenForCalculate = hchschulenTask.Result;


            this.StudienunterbrechungsartForCalculate = unterbrechungsartTask.Result;
            this.GruendeExmatrikulationForCalculate = gruendeExmatrikulationTask.Result;
            this.EinschreibungsartForCalculate = einschreibungsartTask.Result;
            this.AngestrebterAbschlussForCalculate = studienabschlussTask.Result;
            this.ErgebnisseForCalculate = ergebnisTask.Result;
            this.NotenForCalculate = noteTask.Result;
            this.PruefungsamtForCalculate = pruefungsamtTask.Result;
            this.AuslandAufenthaltForCalculate = auslandTask.Result;
            this.MobilitaetsprogrammForCalculate = mobilitaetprogrammTask.Result;
            this.BeurlaubungForCalculate = beurlaubunsgartTask.Result;
            this.AbschlussBerechtigungenForCalculate = abschlussberechtigungTask.Result;
            this.StudienfachForCalculate = studienfachTask.Result;



            // Keeping the student info from the batch means the null-coalescing fetch below is
            // skipped when the lists were just loaded.
            teilnehmer = teilnehnemInfoTask.Result;
        }
        // Runs when the cached lists were reused, or when the batched fetch returned null, which
        // queries the same student and course key again.
        teilnehmer ??= await this.GetTeilnehmerInfos(studid, kurskey);
        // The context is disposed when the method exits, including the early return below. If
        // isCheck is set, changes tracked on an existing record are dropped with it.
        using var context = a1VerwaltungContextFactory.CreateDbContext();
        // SingleOrDefault throws if more than one row has this STUDID and KURSKEY pair, and
        // returns null if there is none.
        Hochschulstatistik? hochschulstatistik = context.Hochschulstatistiks.SingleOrDefault(s => s.STUDID == studid && s.KURSKEY == kurskey);
        bool hochStatAdded = false;
        if (hochschulstatistik == null)
        {
            // The flag delays adding the new entity to the context until after all field values
            // have been computed.
            hochStatAdded = true;
            // A new record gets fixed header values from the instance. EF006 is the student id
            // padded to twelve digits, so studid 42 becomes "000000000042".
            hochschulstatistik = new Hochschulstatistik
            {
                STUDID = studid,
                KURSKEY = kurskey,
                EF001 = BUNDESLAND,
                EF003 = this.MELDEDATUM,
                EF004 = HOCHSCHULE,
                EF006 = studid.ToString("000000000000"),
                EF030 = "2",
                EF034 = ORT_ABSCHLUSSPRUEFUNG
            };
        }
        // Only the computed "Wert" properties take part in the per-field loop. The header
        // properties set above are not touched there.
        var propsOfHochStat = hochschulstatistik.GetType().GetProperties().Where(s => s.Name.EndsWith("Wert")).ToList();
        // Stays 0 when no stored university can be resolved to a numeric id. The EF129 case
        // compares against this value.
        int hochschuleDerAktuellenErsteinschreibung = 0;
        // This reads the EF017Wert that is already stored, before the loop below overwrites it, so
        // EF129 compares against the previous first-enrolment university.
        if (!string.IsNullOrWhiteSpace(hochschulstatistik.EF017Wert))
        {
            // The EF017 case stores ids with a trailing "D", so both forms are matched. A stored
            // "123D" matches HochschulenID "123".
            var tempHochschulId = this.HochschulenForCalculate.FirstOrDefault(s => s.HochschulenID == hochschulstatistik.EF017Wert || $"{s.HochschulenID}D" == hochschulstatistik.EF017Wert);
            // A non-numeric HochschulenID leaves the value at 0.
            if (tempHochschulId != null && int.TryParse(tempHochschulId.HochschulenID, out var result))
            {
                hochschuleDerAktuellenErsteinschreibung = result;
            }
        }
        // This exit comes after the database read but before Add and SaveChanges, so nothing is
        // persisted for a student without info.
        if (teilnehmer == null) return new List<string>();

       // Runs regardingPropWorkAsync once per "Wert" property. Parallel.ForEachAsync does not
       // process them in any defined order.
       await Parallel.ForEachAsync(propsOfHochStat,ParallelHelper.GetDefaultOptions(), regardingPropWorkAsync);
        
        


        // Add is needed only for a new record. An existing one is already tracked by the context,
        // so changes to its properties are picked up by SaveChangesAsync.
        if (hochStatAdded)
        {
            context.Hochschulstatistiks.Add(hochschulstatistik);
        }

        // In check mode the values are computed in memory only and are not written.
        if (!isCheck)
        {
            await context.SaveChangesAsync();
        }

        return checkListe;


        // Maps one "Wert" property. It uses teilnehmer, hochschulstatistik and
        // hochschuleDerAktuellenErsteinschreibung from the enclosing method. A property without a
        // matching view model property, or with a null view model value, keeps whatever it held
        // before.
        async ValueTask regardingPropWorkAsync(PropertyInfo s, CancellationToken ct)
        {
            // The lambda on the next line declares its own parameter named s, which hides the
            // PropertyInfo. The copy in feld keeps the outer property reachable inside that
            // lambda.
            var feld = s;
                // Replace strips every occurrence of "Wert", so EF017Wert is paired with the view
                // model property EF017.
                var mappedProp = typeof(HochschulstatistikTeilnehmerInfoViewModel).GetProperties().SingleOrDefault(s => s.Name == feld.Name.Replace("Wert", string.Empty));
                if (mappedProp != null)
                {
                    var value = mappedProp.GetValue(teilnehmer);
                    // A null value writes nothing, so the stored value is neither changed nor
                    // cleared.
                    if (value != null)
                    {
                        HochschulstatistikListHochschuleViewModel? tempHoch = null;
                        string? valueStr = value.ToString();
                        // The switch selects by property name. Names not listed fall to the
                        // default case, which copies the text as it is.
                        switch (s.Name)
                        {
                            case nameof(Hochschulstatistik.EF017Wert):

                                // The last character of the view model text is removed before it
                                // is compared with Hochschulname, so "Uni A1" is matched as "Uni
                                // A". Null or empty text is compared unchanged.
                                tempHoch = this.HochschulenForCalculate.FirstOrDefault(e => e.Hochschulname == (string.IsNullOrEmpty(valueStr) ? valueStr : valueStr.Remove(valueStr.Length - 1, 1)));
                                if (tempHoch == null)
                                {
                                    // The fallback is the one university flagged IsUnique.
                                    // SingleOrDefault throws if more than one entry carries the
                                    // flag.
                                    var unique = this.HochschulenForCalculate.SingleOrDefault(e => e.IsUnique);
                                    if (unique != null)
                                    {

                                        s.SetValue(hochschulstatistik, $"{unique.HochschulenID}D");
                                        break;
                                    }

                                }
                                // With neither a name match nor a unique entry, the id is empty
                                // and the field becomes just "D".
                                s.SetValue(hochschulstatistik, $"{tempHoch?.HochschulenID}D");

                                break;
                            case nameof(Hochschulstatistik.EF023Wert):
                                var berechtigung = this.ZugangsberechtigungForCalculate.FirstOrDefault(e => e.Name == valueStr);
                                // The looked-up id is written first and may be empty. It is
                                // replaced only when there is no name match and a single IsUnique
                                // entry exists.
                                s.SetValue(hochschulstatistik, $"{berechtigung?.ZugangsberechtigungID}");

                                if (berechtigung == null)
                                {
                                    if (this.ZugangsberechtigungForCalculate.Any(e => e.IsUnique))
                                    {
                                        var unique = this.ZugangsberechtigungForCalculate.SingleOrDefault(e => e.IsUnique);
                                        if (unique != null)
                                        {
                                            s.SetValue(hochschulstatistik, $"{unique.ZugangsberechtigungID}");
                                            break;
                                        }
                                    }

                                }

                                break;
                            case nameof(Hochschulstatistik.EF026Wert):
                                // CompareTo uses a culture-sensitive comparison, unlike the
                                // ordinal == used in the other cases. The suffix is "V", so a
                                // failed lookup writes just "V".
                                tempHoch = this.HochschulenForCalculate.FirstOrDefault(e => e.Hochschulname?.CompareTo(valueStr) == 0);
                                s.SetValue(hochschulstatistik, $"{tempHoch?.HochschulenID}V");
                                break;
                            case nameof(Hochschulstatistik.EF041Wert):
                                // Uses SprachcodeStaatsangehoerigkeit with its last character
                                // removed instead of valueStr, and writes the country ID only when
                                // a country matches.
                                var staatsangehoerigkeit = this.LaenderForCalculate.FirstOrDefault(s => s.Name == (string.IsNullOrEmpty(teilnehmer.SprachcodeStaatsangehoerigkeit) ? teilnehmer.SprachcodeStaatsangehoerigkeit : teilnehmer.SprachcodeStaatsangehoerigkeit.Remove(teilnehmer.SprachcodeStaatsangehoerigkeit.Length - 1, 1)));
                                if (staatsangehoerigkeit != null)
                                {
                                    s.SetValue(hochschulstatistik, $"{staatsangehoerigkeit.ID}");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF052Wert):
                                var studienunterbrechungsart = this.StudienunterbrechungsartForCalculate.FirstOrDefault(s => s.Name == valueStr);
                                // The code is always prefixed with "1". Key 3 gives "13", and an
                                // unknown name gives just "1".
                                s.SetValue(hochschulstatistik, $"1{studienunterbrechungsart?.Key}");
                                break;
                            case nameof(Hochschulstatistik.EF057Wert):
                                var gruendeExmatrikulation = this.GruendeExmatrikulationForCalculate.FirstOrDefault(s => s.Name == valueStr);
                                s.SetValue(hochschulstatistik, $"{gruendeExmatrikulation?.Key}");
                                break;
                            case nameof(Hochschulstatistik.EF060Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.Gebaeude}");
                                break;
                            case nameof(Hochschulstatistik.EF061Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.Raum}");
                                break;
                            case nameof(Hochschulstatistik.EF065Wert):
                                // Case-insensitive substring match on the city name. An empty or
                                // null Studienort matches the first city in the list, because
                                // every string contains "".
                                var stadt = this.StaedteForCalculate.FirstOrDefault(s => (s.Name ?? "").ToLower().Contains($"{teilnehmer.Studienort}".ToLower()));
                                if (stadt == null)
                                {
                                    // When no city matches, Studienort is tried as a country name
                                    // with a case-insensitive exact match.
                                    var land = this.LaenderForCalculate.FirstOrDefault(s => (s.Name ?? "").ToLower() == $"{teilnehmer.Studienort}".ToLower());
                                    if (land != null)
                                    {
                                        // Fixed prefix plus the country ID. Country ID 5 gives
                                        // "0201000005".
                                        s.SetValue(hochschulstatistik, $"020100000{land.ID}");
                                    }
                                }
                                else
                                {
                                    // When a city matches, the country comes from Studienland
                                    // instead. Nothing is written unless that country is found.
                                    var landY = this.LaenderForCalculate.FirstOrDefault(s => s.Name == teilnehmer.Studienland);
                                    if (landY != null)
                                    {
                                        // Country ID 5 and city ID 123 give "05123".
                                        s.SetValue(hochschulstatistik, $"0{landY.ID}{stadt.ID}");
                                    }

                                }
                                break;
                            case nameof(Hochschulstatistik.EF075Wert):
                                // Pruefungsamt finden
                                var pruefung = this.PruefungsamtForCalculate.FirstOrDefault(s => s.Name == valueStr);
                                if (pruefung != null)
                                {
                                    s.SetValue(hochschulstatistik, $"{pruefung.Key}");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF088Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.MonatMaxReg}");
                                break;
                            case nameof(Hochschulstatistik.EF089Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.JahrMaxReg}");
                                break;
                            case nameof(Hochschulstatistik.EF090Wert):
                                // Values below 1 become "1". For example, 0 gives "1" and 7 gives
                                // "7". Text that is not numeric makes Convert.ToInt32 throw.
                                if (Convert.ToInt32(teilnehmer.GesamtSemesterAnz) < 1)
                                {
                                    s.SetValue(hochschulstatistik, "1");
                                }
                                else
                                {
                                    s.SetValue(hochschulstatistik, $"{teilnehmer.GesamtSemesterAnz}");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF092Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.StudiendauerImSemester}");
                                break;
                            case nameof(Hochschulstatistik.EF100Wert):
                                var ergebnis = this.ErgebnisseForCalculate.FirstOrDefault(s => s.Name == valueStr);
                                s.SetValue(hochschulstatistik, $"{ergebnis?.Key}");
                                break;
                            case nameof(Hochschulstatistik.EF103Wert):
                                // ArtDesAbschlusses is not among the lists loaded at the start of
                                // this method, so it holds whatever was assigned to it elsewhere.
                                var art = this.ArtDesAbschlusses.FirstOrDefault(s => s.Name == valueStr);
                                if (art != null)
                                {
                                    s.SetValue(hochschulstatistik, $"{art.Key}");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF119Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.DatumAKZeugnis}");
                                break;
                            case nameof(Hochschulstatistik.EF028Wert):
                                // Both branches look up ArtDesAlorithmusForCalculate, which the
                                // load block above also does not fill. Nothing is written if the
                                // named entry is missing.
                                tempHoch = this.HochschulenForCalculate.FirstOrDefault(e => e.Hochschulname == valueStr);
                                if (tempHoch == null)
                                {
                                    var art2 = this.ArtDesAlorithmusForCalculate.FirstOrDefault(s => s.Name == "Nr.1");
                                    if (art2 != null)
                                    {
                                        s.SetValue(hochschulstatistik, $"{art2.Key}");
                                    }
                                }
                                else
                                {
                                    var art2 = this.ArtDesAlorithmusForCalculate.FirstOrDefault(s => s.Name == "Nr.2");
                                    if (art2 != null)
                                    {
                                        s.SetValue(hochschulstatistik, $"{art2.Key}");
                                    }
                                }
                                break;
                            case nameof(Hochschulstatistik.EF129Wert):
                                // "2" when the university named in this field is that of the current
                                // first enrolment.
                                tempHoch = this.HochschulenForCalculate.FirstOrDefault(e => e.Hochschulname == valueStr);
                                // When no university matches the name, tempHoch?.Key is null and
                                // never equals the int, so the result is "1".
                                if (tempHoch?.Key == hochschuleDerAktuellenErsteinschreibung)
                                {
                                    s.SetValue(hochschulstatistik, "2");
                                }
                                else
                                {
                                    s.SetValue(hochschulstatistik, "1");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF134Wert):
                                var hochschule = this.HochschulenForCalculate.FirstOrDefault(s => s.Hochschulname == valueStr);
                                s.SetValue(hochschulstatistik, $"{hochschule?.HochschulenID}");
                                break;
                            case nameof(Hochschulstatistik.EF136Wert):
                                // Internships of type 1 skip this field and keep any earlier
                                // value. EF137 follows the same rule.
                                if (teilnehmer.IswissenschaftlichesHochschulpraktikumArtID == 1)
                                {
                                    break;
                                }
                                var einschLand = this.LaenderForCalculate.FirstOrDefault(s => s.Name == $"{teilnehmer.Studienland}");
                                var einschreibungsSortierung = this.FakultaetenForCalculate.FirstOrDefault(s =>
                                    (s.Name ?? "").ToLower().Contains($"{teilnehmer.SortierungEinschreibung}".ToLower()));

                                if (einschLand != null && einschreibungsSortierung != null)
                                {
                                    // Country ID 5 and faculty key 7 give "057".
                                    // FakultaetenForCalculate is not refreshed by this method.
                                    s.SetValue(hochschulstatistik, $"0{einschLand.ID}{einschreibungsSortierung.Key}");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF139Wert):
                                var einschreibungsart = this.EinschreibungsartForCalculate.FirstOrDefault(s => s.Name == valueStr);
                                s.SetValue(hochschulstatistik, $"{einschreibungsart?.Key}");
                                break;
                            case nameof(Hochschulstatistik.EF137Wert):
                                if (teilnehmer.IswissenschaftlichesHochschulpraktikumArtID == 1)
                                {
                                    break;
                                }
                                var abschlussPraktikumLand = this.LaenderForCalculate.FirstOrDefault(s => s.Name == $"{teilnehmer.Studienland}");
                                // The target degree is matched by Abschlussart and Abschluss
                                // joined with one space.
                                var abschluss = this.AngestrebterAbschlussForCalculate.FirstOrDefault(s => s.Name == $"{teilnehmer.Abschlussart} {teilnehmer.Abschluss}");
                                var studienfach = this.StudienfachForCalculate.FirstOrDefault(s => s.Name == $"{teilnehmer.Ausbildungsziel}");
                                if (abschlussPraktikumLand != null && abschluss != null && studienfach != null)
                                {
                                    // The parts are joined in the order country, subject, degree.
                                    // Country 5, subject 12 and degree 3 give "0512" followed by
                                    // "3", i.e. "05123".
                                    s.SetValue(hochschulstatistik, $"0{abschlussPraktikumLand.ID}{studienfach.Key}{abschluss.Key}");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF147Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.JahrMinReg}");
                                break;
                            case nameof(Hochschulstatistik.EF159Wert):
                                s.SetValue(hochschulstatistik, $"{teilnehmer.MonatMinReg}");
                                break;
                            // #160 - #174 
                            case nameof(Hochschulstatistik.EF160Wert):
                            case nameof(Hochschulstatistik.EF161Wert):
                            case nameof(Hochschulstatistik.EF162Wert):
                            case nameof(Hochschulstatistik.EF163Wert):
                            case nameof(Hochschulstatistik.EF164Wert):
                            case nameof(Hochschulstatistik.EF165Wert):
                            case nameof(Hochschulstatistik.EF166Wert):
                            case nameof(Hochschulstatistik.EF167Wert):
                            case nameof(Hochschulstatistik.EF168Wert):
                            case nameof(Hochschulstatistik.EF169Wert):
                            case nameof(Hochschulstatistik.EF170Wert):
                            case nameof(Hochschulstatistik.EF171Wert):
                            case nameof(Hochschulstatistik.EF172Wert):
                            case nameof(Hochschulstatistik.EF173Wert):
                            case nameof(Hochschulstatistik.EF174Wert):
                                // The field number minus 159 gives the stay type key, so EF160
                                // maps to key 1 and EF174 to key 15.
                                int num = int.Parse(s.Name.Replace("EF", string.Empty).Replace("Wert", string.Empty)) - 159;
                                var auslandAufenthalt = this.AuslandAufenthaltForCalculate.FirstOrDefault(s => s.Key == num);
                                // The field is set to "1" only when the student has a stay whose
                                // name matches that key's name. It is never reset here when there
                                // is no match.
                                if (auslandAufenthalt != null &&
                                    teilnehmer.AuslandsaufenthaltArtBaseViewModels.Any(s => s.Name == auslandAufenthalt.Name))
                                {
                                    if (num == 6 && !string.IsNullOrWhiteSpace(teilnehmer.Umweltpraktikum))
                                    {
                                        s.SetValue(hochschulstatistik, "1");

                                    }
                                    else
                                    {
                                        s.SetValue(hochschulstatistik, "1");
                                    }

                                }

                                break;
                            case nameof(Hochschulstatistik.EF175Wert):
                                // Written only when the student has at least one mobility
                                // programme. Otherwise the stored value stays as it was.
                                if (teilnehmer.MobilitaetsprogrammArtBaseViewModels.Any())
                                    s.SetValue(hochschulstatistik, "0");
                                break;
                            case nameof(Hochschulstatistik.EF176Wert):
                                // ERASMUS SETZEN
                                if (teilnehmer.MobilitaetsprogrammArtBaseViewModels.Any(s =>
                                        s.Name == MOB_PROGRAMM_ART_ERASMUS))
                                {
                                    // Set to "0001" only when one of the student's programmes has
                                    // the Erasmus name constant.
                                    s.SetValue(hochschulstatistik, "0001");
                                }
                                break;
                            case nameof(Hochschulstatistik.EF178Wert):
                                // gpt übernehmen
                                if (teilnehmer.MobilitaetsprogrammArtBaseViewModels.Any(s => s.Name == MOB_PROGRAMM_ART_GPT))
                                {
                                    s.SetValue(hochschulstatistik, "1");
                                }

                                break;
                            case nameof(Hochschulstatistik.EF196Wert):
                                var beurlaubunsgart = this.BeurlaubungForCalculate.FirstOrDefault(s => s.Name == valueStr);
                                // A matching leave type with key 0 is treated like no match and
                                // leaves the field unchanged.
                                if (beurlaubunsgart != null && beurlaubunsgart.Key != 0)
                                {
                                    s.SetValue(hochschulstatistik, $"{beurlaubunsgart.Key}");

                                }
                                break;
                            case nameof(Hochschulstatistik.EF066Wert):
                            case nameof(Hochschulstatistik.EF067Wert):
                            case nameof(Hochschulstatistik.EF130Wert):
                            case nameof(Hochschulstatistik.EF133Wert):
                            case nameof(Hochschulstatistik.EF141Wert):
                            case nameof(Hochschulstatistik.EF142Wert):
                            case nameof(Hochschulstatistik.EF197Wert):
                            case nameof(Hochschulstatistik.EF198Wert):
                            case nameof(Hochschulstatistik.EF199Wert):
                            case nameof(Hochschulstatistik.EF200Wert):
                            case nameof(Hochschulstatistik.EF201Wert):
                            case nameof(Hochschulstatistik.EF202Wert):
                            case nameof(Hochschulstatistik.EF203Wert):
                            case nameof(Hochschulstatistik.EF204Wert):
                            case nameof(Hochschulstatistik.EF205Wert):
                            case nameof(Hochschulstatistik.EF206Wert):
                            case nameof(Hochschulstatistik.EF207Wert):
                            case nameof(Hochschulstatistik.EF208Wert):
                            case nameof(Hochschulstatistik.EF034Wert):
                                // These fields are copied as text with line breaks removed.
                                // Environment.NewLine depends on the platform, so on Windows only
                                // "\r\n" pairs are removed and a lone "\n" stays.
                                s.SetValue(hochschulstatistik, $"{valueStr}".Replace(Environment.NewLine, string.Empty));
                                break;
                            case nameof(Hochschulstatistik.EF018Wert):
                                // Takes the current value of every "Wert" property. Non-string
                                // values become null, which String.Join writes as an empty entry.
                                // GetProperties does not guarantee a property order.
                                var notCombined = hochschulstatistik.GetType().GetProperties().Where(e => e.Name.EndsWith("Wert")).Select(s => s.GetValue(hochschulstatistik) is string ? $"{s.GetValue(hochschulstatistik)}" : null).ToList();
                                var combined = String.Join(',', notCombined);
                                // The joined text is UTF-8 encoded, then Base64 encoded, then
                                // prefixed with "1". Values "a", null, "b" give "a,,b", which is
                                // written as "1YSwsYg==".
                                var combined2 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(combined));
                                s.SetValue(hochschulstatistik, $"1{combined2}");
                                break;
                            case nameof(Hochschulstatistik.EF021Wert):
                            case nameof(Hochschulstatistik.EF022Wert):
                                // DateTime.Parse uses the current culture and throws on text it
                                // cannot read. Day 5 of month 3 becomes "0503".
                                var dateValueParsed = DateTime.Parse($"{valueStr}").ToString("ddMM");
                                s.SetValue(hochschulstatistik, $"{dateValueParsed}");
                                break;
                            default:
                                // Any other mapped field is copied as text with platform line
                                // breaks removed.
                                s.SetValue(hochschulstatistik, $"{valueStr}".Replace(Environment.NewLine, string.Empty));
                                break;
                        }
                    }
                }

        }
    }
}
