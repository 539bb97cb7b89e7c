/*
 * Prices course registrations, renders a registration confirmation PDF and resolves discount
 * codes, all from course templates and discount partners in the administration database. Each
 * public method opens its own short-lived context from the injected factory and disposes it on
 * return, so no database state is shared between calls. CalculateBasisPreis turns a course key, an
 * optional variant and the discount switches into a total fee and a per-instalment amount.
 * GenerateAnmeldebestaetigung gathers participant, contract partner, course and legal texts into a
 * field dictionary and sends it to the document service, which returns the PDF. CheckRabattCode
 * narrows the partners for a code by course and start date and returns the first one left.
 */
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System.Globalization;
using lorvirex.AcademyOne.DomainLayer.Core.HttpClients.A1DMSWebApi;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Anmeldung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer;

public class TeilnehmerAnmeldung
{
    /// <summary>
    /// A factory rather than a shared context: each method creates its context in a using
    /// declaration, so tracked entities never outlive one call.
    /// </summary>
    private readonly IDbContextFactory<A1VerwaltungContext> a1DbContextFactory;
    /// <summary>
    /// Used only by GenerateAnmeldebestaetigung, which sends the filled field dictionary and gets
    /// back the PDF bytes.
    /// </summary>
    private readonly DMSHttpClient dmsHttpClient;

    public TeilnehmerAnmeldung(IDbContextFactory<A1VerwaltungContext> a1DbContextFactory, DMSHttpClient dmsHttpClient)
    {
        this.a1DbContextFactory = a1DbContextFactory;
        this.dmsHttpClient = dmsHttpClient;
    }

    /// <summary>
    /// Returns the final fee after all discounts and that fee split into instalments, both rounded
    /// to two decimals with banker's rounding. The steps run in a fixed order: base fee, HV
    /// surcharge, online and social-status discounts, Kurs2 percentage, Skonto percentage, partner
    /// discount, then instalments. Moving a step changes the result, because each percentage acts
    /// on the amount already reduced by the steps before it.
    /// </summary>
    public async Task<(float Gebuehren, double Raten)> CalculateBasisPreis(string STUDGANGKEY, int? VarianteID,
        bool ErwRaten, bool Online, bool SozRabatt, int? PartnerRabattId, float? Kurs2Rabatt, float? Skonto)
    {
        using var context = a1DbContextFactory.CreateDbContext();
        // The template is required; the variant is optional and, when found, replaces the template
        // fee and duration.
        var templateStudiengang = context.TemplateStudiengangs.Where(s => s.STUDGANGKEY == STUDGANGKEY).FirstOrDefault();
        var templatestudiengangVarainte = context.TemplateStudiengangVariantens.Where(s => s.STUDGANGKEY == STUDGANGKEY && s.Id == VarianteID).FirstOrDefault();
        if (templateStudiengang is not null)
        {
            int raten;
            float retVal, tmpGebuehren;
            // Fee source priority is the matching variant, then the extended instalment plan (LM
            // fee, maximum runtime), then the normal fee and runtime. A missing fee counts as 0
            // and a missing duration as 1 instalment, so the final division never gets a null
            // count.
            if (templatestudiengangVarainte is not null)
            {
                retVal = (float)templatestudiengangVarainte.GesamtGebuehr;
                // tmpGebuehren keeps the undiscounted base fee; the percentage partner discount at
                // the end is taken from it, not from the reduced retVal.
                tmpGebuehren = (float)templatestudiengangVarainte.GesamtGebuehr;
                raten = templatestudiengangVarainte.DauerMonate ?? 1;
            }
            else if (ErwRaten)
            {

                retVal = templateStudiengang.LMGebuehr ?? 0;
                tmpGebuehren = templateStudiengang.LMGebuehr ?? 0;
                raten = templateStudiengang.LaufzeitMax ?? 1;
            }
            else
            {
                retVal = templateStudiengang.Kursgebuehr ?? 0;
                tmpGebuehren = templateStudiengang.Kursgebuehr ?? 0;
                raten = templateStudiengang.LaufzeitNormal ?? 1;
            }

            // Wenn HV hat dann ist das wieder aufzurechnen 
            if (templateStudiengang.HasMwSt)
            {
                // Only retVal gets the HV amount, so tmpGebuehren, and with it a percentage
                // partner discount, leaves the surcharge out.
                retVal += templateStudiengang.GebuehrHV;
            }

            // Rabattechnung
            if (templateStudiengang.ermaessigung is true)
            {
                // Type 3 lets each discount be either a percentage or a euro amount, chosen by its
                // own InProzent flag. Throughout the discount step, ErwRaten selects the LM fields
                // instead of the Rabatt fields.
                if (templateStudiengang.ErmaessigungsArt == 3)
                {
                    // Wir prüfen die Onlineanmeldung
                    var Onlinepreis = ErwRaten
                        ? templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false)
                            ? (float)Math.Round(retVal * (100 - templateStudiengang.LMOnline.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven)
                            : (float)Math.Round(retVal - templateStudiengang.LMOnline.GetValueOrDefault(0f), 2, MidpointRounding.ToEven)
                        : templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false)
                            ? (float)Math.Round(retVal * (100 - templateStudiengang.RabattOnline.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven)
                            : (float)Math.Round(retVal - templateStudiengang.RabattOnline.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                    // Wir prüfen SozStatus
                    var SozStatuspreis = ErwRaten
                        ? templateStudiengang.RabattSozStatusInProzent.GetValueOrDefault(false)
                            ? (float)Math.Round(retVal * (100 - templateStudiengang.LMSozStatus.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven)
                            : (float)Math.Round(retVal - templateStudiengang.LMSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven)
                        : templateStudiengang.RabattSozStatusInProzent.GetValueOrDefault(false)
                            ? (float)Math.Round(retVal * (100 - templateStudiengang.RabattSozStatus.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven)
                            : (float)Math.Round(retVal - templateStudiengang.RabattSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                    // With both switches the two discounts are applied in turn, the second to what
                    // is left after the first. Example, normal plan: 1000 with a 50 euro online
                    // discount and a 10 % social-status discount gives 950, then 950 minus 95 =
                    // 855.
                    if (Online && SozRabatt)
                    {
                        if (ErwRaten)
                        {
                            // When the online discount is a fixed amount it is taken first;
                            // otherwise the social-status discount goes first, so the percentage
                            // online discount acts on the already reduced price.
                            if (!templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false))
                            {
                                // 1. LMOnline in Euro
                                if (templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.LMOnline.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.LMOnline.GetValueOrDefault(0f);
                                }
                                //  2. LMSozstatus in Euro
                                if (templateStudiengang.RabattSozStatusInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.LMSozStatus.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.LMSozStatus.GetValueOrDefault(0f);
                                }
                            }
                            else
                            {
                                //  1. LMSozstatus in Euro
                                if (templateStudiengang.RabattSozStatusInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.LMSozStatus.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.LMSozStatus.GetValueOrDefault(0f);
                                }
                                // 2. LMOnline in Euro
                                if (templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.LMOnline.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.LMOnline.GetValueOrDefault(0f);
                                }
                            }
                        }
                        else
                        {
                            // The normal plan follows the same ordering rule with the Rabatt
                            // fields: a fixed online amount comes first, otherwise the
                            // social-status discount does.
                            if (!templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false))
                            {
                                // 1. Onlinerabatt in Euro
                                if (templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.RabattOnline.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.RabattOnline.GetValueOrDefault(0f);
                                }
                                // 2. SozRabatt in Euro
                                if (templateStudiengang.RabattSozStatusInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.RabattSozStatus.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.RabattSozStatus.GetValueOrDefault(0f);
                                }
                            }
                            else
                            {
                                // 1. SozRabatt in Euro
                                if (templateStudiengang.RabattSozStatusInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.RabattSozStatus.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.RabattSozStatus.GetValueOrDefault(0f);
                                }
                                // 2. Onlinerabatt in Euro
                                if (templateStudiengang.RabattOnlineInProzent.GetValueOrDefault(false))
                                {
                                    retVal -= (float)Math.Round(retVal * templateStudiengang.RabattOnline.GetValueOrDefault(0f) / 100, 2, MidpointRounding.ToEven);
                                }
                                else
                                {
                                    retVal -= templateStudiengang.RabattOnline.GetValueOrDefault(0f);
                                }
                            }
                        }
                    }
                    else if (Online && !SozRabatt)
                    {
                        // A single discount uses the price computed above from the undiscounted
                        // retVal. If neither switch is set, retVal keeps its value from before the
                        // discount step.
                        retVal = Onlinepreis;
                    }
                    else if (!Online && SozRabatt)
                    {
                        retVal = SozStatuspreis;
                    }
                }
                else if (templateStudiengang.ErmaessigungsArt == 1 ||
                         templateStudiengang.ErmaessigungsArt is null &&
                         templateStudiengang.GebuehrenInProzent.GetValueOrDefault(false))
                {
                    // Type 1, or no type with GebuehrenInProzent set, treats every value as a
                    // percentage. Example: 1200 with RabattOnline 10 gives 1200 * 90 / 100 = 1080.
                    var Onlinepreis = ErwRaten
                        ? (float)Math.Round(retVal * (100 - templateStudiengang.LMOnline.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven)
                        : (float)Math.Round(retVal * (100 - templateStudiengang.RabattOnline.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven);
                    var SozStatuspreis = ErwRaten
                        ? (float)Math.Round(retVal * (100 - templateStudiengang.LMSozStatus.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven)
                        : (float)Math.Round(retVal * (100 - templateStudiengang.RabattSozStatus.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven);

                    // Both discounts together use a separate combined percentage field instead of
                    // stacking the two single rates.
                    if (Online && SozRabatt)
                    {
                        if (ErwRaten)
                        {
                            retVal = (float)Math.Round(retVal * (100 - templateStudiengang.LMOnlineSozStatus.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            retVal = (float)Math.Round(retVal * (100 - templateStudiengang.RabattOnlineSozStatus.GetValueOrDefault(0f)) / 100, 2, MidpointRounding.ToEven);
                        }
                    }
                    else if (Online && !SozRabatt)
                    {
                        retVal = Onlinepreis;
                    }
                    else if (!Online && SozRabatt)
                    {
                        retVal = SozStatuspreis;
                    }
                }
                else
                {
                    // Any other type subtracts the values as euro amounts, e.g. 1200 minus a
                    // RabattOnline of 100 gives 1100.
                    var Onlinepreis = ErwRaten
                        ? (float)Math.Round(retVal - templateStudiengang.LMOnline.GetValueOrDefault(0f), 2, MidpointRounding.ToEven)
                        : (float)Math.Round(retVal - templateStudiengang.RabattOnline.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                    var SozStatuspreis = ErwRaten
                        ? (float)Math.Round(retVal - templateStudiengang.LMSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven)
                        : (float)Math.Round(retVal - templateStudiengang.RabattSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);

                    // The combined case again uses its own combined amount field instead of
                    // subtracting both single amounts.
                    if (Online && SozRabatt)
                    {
                        if (ErwRaten)
                        {
                            retVal = (float)Math.Round(retVal - templateStudiengang.LMOnlineSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            retVal = (float)Math.Round(retVal - templateStudiengang.RabattOnlineSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                        }
                    }
                    else if (Online && !SozRabatt)
                    {
                        if (ErwRaten)
                        {
                            retVal = (float)Math.Round(retVal - templateStudiengang.LMOnline.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            retVal = (float)Math.Round(retVal - templateStudiengang.RabattOnline.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                        }
                    }
                    else if (!Online && SozRabatt)
                    {
                        if (ErwRaten)
                        {
                            retVal = (float)Math.Round(retVal - templateStudiengang.LMSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                        }
                        else
                        {
                            retVal = (float)Math.Round(retVal - templateStudiengang.RabattSozStatus.GetValueOrDefault(0f), 2, MidpointRounding.ToEven);
                        }
                    }
                }
            }

            // Hamburger Kurs 2 
            if (Kurs2Rabatt.GetValueOrDefault(0f) > 0f)
            {
                // Kurs2 takes a percentage off the discounted price, and Skonto then applies to
                // the Kurs2 result. Example: 1000 with Kurs2 10 gives 900, Skonto 2 removes 18 and
                // leaves 882. A null, zero or negative value skips its step.
                retVal = (float)Math.Round(retVal * (100 - Kurs2Rabatt.Value) / 100, 2, MidpointRounding.ToEven);
            }
            if (Skonto.GetValueOrDefault(0f) > 0f)
            {
                float Skontowert = (float)Math.Round((retVal * (Skonto.Value / 100)), 2, MidpointRounding.ToEven);
                retVal -= Skontowert;
            }

            // Partner Rabatt
            if (PartnerRabattId.HasValue)
            {
                // The partner is looked up in the same context. A missing partner or a null
                // Rabattwert leaves the price unchanged.
                var Partnerrabatt = context.Rabattpartners.Where(s => s.ID == PartnerRabattId).FirstOrDefault();
                if (Partnerrabatt is not null && Partnerrabatt.Rabattwert.HasValue)
                {
                    float Rabattwert = 0;
                    // Type 1 subtracts a fixed amount. Type 2 subtracts a percentage of
                    // tmpGebuehren, the base fee before HV and all other discounts: 5 on a 1200
                    // base removes 60 even if retVal is already 1000. Any other or missing type
                    // subtracts 0.
                    if (Partnerrabatt.Rabatttyp.HasValue)
                    {
                        if (Partnerrabatt.Rabatttyp == 1)
                        {
                            Rabattwert = (float)Partnerrabatt.Rabattwert.Value;
                        }
                        else if (Partnerrabatt.Rabatttyp == 2)
                        {
                            Rabattwert = (float)Math.Round(tmpGebuehren * ((float)Partnerrabatt.Rabattwert.Value / 100), 2, MidpointRounding.ToEven);
                        }
                    }
                    retVal -= Rabattwert;
                }
            }

            // The instalment amount is the final fee divided by the count chosen at the fee step,
            // e.g. 1080 over 12 gives 90.00.
            var Raten = Math.Round(Convert.ToDouble(retVal) / Convert.ToInt32(raten), 2, MidpointRounding.ToEven);
            return (retVal, Raten);
        }
        else
        {
            // Reached only when no template row matches STUDGANGKEY.
            throw new ArgumentNullException("Zum Ausführen der Methode muss ein Templatestudiengang Objekt vorhanden sein.");
        }
    }

    /// <summary>
    /// Builds the confirmation PDF for one registration. It loads the participant, the optional
    /// seminar dates, the course template, the optional contract partner and the legal texts,
    /// writes them into a field dictionary and sends that with the course key to the document
    /// service. Returns the PDF bytes on a success status and null otherwise; exceptions reach the
    /// caller.
    /// </summary>
    public async Task<byte[]> GenerateAnmeldebestaetigung(int studid, int? vpPersonId, string studgangkey, DateTime anmeldeDatum, int? seminarAnmeldungID, int? partnerRabattId, string bemerkung)
    {
        try
        {
            using var a1DbContext = a1DbContextFactory.CreateDbContext();
            // The projection takes the person's first address and first contact record; further
            // addresses or contact rows are ignored.
            var AnmeldungsteilnehmerInfo = await a1DbContext.Students.Where(a => a.STUDID == studid).Include(a => a.PIDNavigation.AnredeNavigation).Include(a => a.PIDNavigation.TitelNavigation).Select(a => new
            {
                Name = a.PIDNavigation!.VollerName,
                Strasse = a.Adresses.FirstOrDefault()!.Strasse,
                PLZ = a.Adresses.FirstOrDefault()!.Plz,
                Ort = a.Adresses.FirstOrDefault()!.Ort,
                Land = a.Adresses.FirstOrDefault()!.Land,
                Geburtsdatum = a.PIDNavigation.GebDat,
                Telefon = a.PIDNavigation.Kontaktdatens.FirstOrDefault()!.TelTag,
                Mobil = a.PIDNavigation.Kontaktdatens.FirstOrDefault()!.MobilPriv,
                EMail = a.PIDNavigation.Kontaktdatens.FirstOrDefault()!.EmailPriv
            }).FirstOrDefaultAsync();
            // The seminar registration must match both the ID and the course key; without an ID or
            // a match, the duration falls back to the month text.
            var anmeldungSeminar = await a1DbContext.Anmeldung_Seminars.Where(s => s.ID == seminarAnmeldungID && s.STUDGANGKEY == studgangkey).FirstOrDefaultAsync();
            // For a seminar course with a matching registration, Dauer reads start date, an
            // optional '-end date' and an optional ', place'. Otherwise it reads '1 Monat' for one
            // month or 'n Monate' for any other count.
            var templateStudiengangInfo = await a1DbContext.TemplateStudiengangs.Where(s => s.STUDGANGKEY == studgangkey).Select(a => new
            {
                Kurs = string.IsNullOrWhiteSpace(a.Standort) ? a.Studiengang : string.Format("{0} ({1})", a.Studiengang, a.Standort),
                Lehrgangstyp = a.LehrgangsformNavigation!.Lehrgangsform1 ?? string.Empty,
                Dauer = ((a.SeminarStudiengang ?? false) == true && anmeldungSeminar != null) ? string.Format("{0}{1}{2}", anmeldungSeminar.Datum_Von!.Value.ToShortDateString(), anmeldungSeminar.Datum_bis != null ? string.Format("-{0}", anmeldungSeminar.Datum_bis!.Value.ToShortDateString()) : "", (anmeldungSeminar.Ort ?? "") != "" ? string.Format(", {0}", anmeldungSeminar.Ort) : "") : a.DauerMonate == 1 ? string.Format("{0} Monat", a.DauerMonate) : string.Format("{0} Monate", a.DauerMonate),
                Abschluss = (a.Abschluss ?? "") != "" ? a.Abschluss : "-",
                Mwst = a.MwSt,
                Gebuehr = a.Kursgebuehr ?? 0,
                LCID = a.LCID,
                Rate = a.Rate ?? false,
                DauerMonate = a.DauerMonate ?? 1,
                Pruefungsgebuehr = a.Pruefungsgebuehr ?? false,
                HinweisTextPruefung = a.HinweisTextPruefung,
                GebuehrPruefung = a.GebuehrPruefung
            }).FirstOrDefaultAsync();

            // The course LCID sets currency and number format for the fee lines. The fee shown is
            // the template course fee, not a result of CalculateBasisPreis.
            var culture = new CultureInfo(templateStudiengangInfo.LCID);
            string Gebuehren = "Gesamtgebühr: " + templateStudiengangInfo.Gebuehr.ToString("C", culture);
            if (templateStudiengangInfo.Mwst > 0)
            {
                Gebuehren += " (inklusive " + templateStudiengangInfo.Mwst.ToString(culture) + "% MwSt.)";
            }
            if (templateStudiengangInfo.Rate)
            {
                // The instalment line divides the course fee by DauerMonate (default 1), so 1200
                // over 12 months shows 12 x 100 in course currency.
                Gebuehren += Environment.NewLine + "Raten: " + templateStudiengangInfo.DauerMonate + " x " + (templateStudiengangInfo.Gebuehr / templateStudiengangInfo.DauerMonate).ToString("C", culture);
            }

            // Type 1 shows the partner value as currency, and any other type as a whole
            // percentage, so 5 becomes 0.05 and prints as 5 percent. These two values are
            // formatted with the current culture, not the course culture.
            if (partnerRabattId.HasValue)
            {
                var Partnerrabatt = await a1DbContext.Rabattpartners.Where(s => s.ID == partnerRabattId).FirstOrDefaultAsync();
                if (Partnerrabatt is not null)
                {
                    Gebuehren += " (In diesem Betrag ist ein Atkionscode-Rabatt in Höhe von " +
                                     (Partnerrabatt.Rabatttyp != 1 ?
                                     (Partnerrabatt.Rabattwert.GetValueOrDefault(0) / 100).ToString("p0") :
                                     Partnerrabatt.Rabattwert!.Value.ToString("C")) + " enthalten) " + Environment.NewLine +
                                  "Sie haben sich über den Aktionscode \"" + Partnerrabatt.Rabattcode + "\" angemeldet ";
                }
            }
            string Zusatztexte = "";
            // The exam fee line uses the custom hint when one is set, otherwise a default
            // sentence, and both append the exam fee amount. A participant remark then follows on
            // its own lines.
            if (templateStudiengangInfo.Pruefungsgebuehr)
            {
                if (string.IsNullOrEmpty(templateStudiengangInfo.HinweisTextPruefung))
                {
                    Zusatztexte = "Hinzu kommt eine Prüfungsgebühr in Höhe von " + templateStudiengangInfo.GebuehrPruefung!.Value.ToString("c", culture) + ".";
                }
                else
                {
                    Zusatztexte = templateStudiengangInfo.HinweisTextPruefung + " " + templateStudiengangInfo.GebuehrPruefung!.Value.ToString("c", culture) + ".";
                }
            }
            else
            {
                Zusatztexte = string.Empty;
            }
            Zusatztexte +=
                (!string.IsNullOrWhiteSpace(bemerkung) ? string.Format("\nIhre Bemerkung:\n{0}", bemerkung) : string.Empty);

            // Keys must stay unique, because Dictionary.Add throws on a duplicate; they are passed
            // unchanged to the document service.
            var inputFields = new Dictionary<string, object>();
            inputFields.Add("Name", AnmeldungsteilnehmerInfo.Name!);
            inputFields.Add("Strasse", AnmeldungsteilnehmerInfo.Strasse!);
            inputFields.Add("PLZ", AnmeldungsteilnehmerInfo.PLZ!);
            inputFields.Add("Ort", AnmeldungsteilnehmerInfo.Ort!);
            inputFields.Add("Land", AnmeldungsteilnehmerInfo.Land!);
            inputFields.Add("Geburtsdatum", AnmeldungsteilnehmerInfo.Geburtsdatum.HasValue ? AnmeldungsteilnehmerInfo.Geburtsdatum.Value.ToShortDateString() : "");
            inputFields.Add("Telefon", AnmeldungsteilnehmerInfo.Telefon!);
            // The same daytime phone number is sent under both Telefon and TelefonTag.
            inputFields.Add("TelefonTag", AnmeldungsteilnehmerInfo.Telefon!);
            inputFields.Add("Mobil", AnmeldungsteilnehmerInfo.Mobil!);
            inputFields.Add("EMail", AnmeldungsteilnehmerInfo.EMail!);
            inputFields.Add("Kurs", templateStudiengangInfo.Kurs);
            inputFields.Add("Dauer", templateStudiengangInfo.Dauer);
            inputFields.Add("Abschluss", templateStudiengangInfo.Abschluss);
            inputFields.Add("Beginn", anmeldeDatum.ToShortDateString());
            inputFields.Add("Studid", studid.ToString());

            // ShowVertragspartner is 1 whenever an ID is given, even when no person is found and
            // the VP fields are therefore not added.
            if (vpPersonId.HasValue)
            {
                var VertragspartnerInfo = await a1DbContext.People.Where(a => a.PID == vpPersonId).Include(a => a.AnredeNavigation).Include(a => a.TitelNavigation).Select(a => new
                {
                    Name = a.VollerName,
                    Strasse = a.Adresses.FirstOrDefault()!.Strasse,
                    PLZ = a.Adresses.FirstOrDefault()!.Plz,
                    Ort = a.Adresses.FirstOrDefault()!.Ort,
                    Land = a.Adresses.FirstOrDefault()!.Land,
                    Email = a.Kontaktdatens.FirstOrDefault()!.EmailPriv,
                    Firma = a.Adresses.FirstOrDefault()!.Firma1,
                    Vorname = a.Vorname,
                    Nachname = a.Nachname

                }).FirstOrDefaultAsync();
                if (VertragspartnerInfo != null)
                {
                    inputFields.Add("VPName", VertragspartnerInfo.Name!);
                    inputFields.Add("VPStrasse", VertragspartnerInfo.Strasse!);
                    inputFields.Add("VPPLZ", VertragspartnerInfo.PLZ!);
                    inputFields.Add("VPOrt", VertragspartnerInfo.Ort!);
                    inputFields.Add("VPLand", VertragspartnerInfo.Land!);
                    inputFields.Add("VPEMail", VertragspartnerInfo.Email!);
                    // With a company set, the name reads 'company, first last', otherwise 'first
                    // last'.
                    inputFields.Add("VPNameMitFirma", string.IsNullOrWhiteSpace(VertragspartnerInfo.Firma) ? VertragspartnerInfo.Vorname + " " + VertragspartnerInfo.Nachname : VertragspartnerInfo.Firma + ", " + VertragspartnerInfo.Vorname + " " + VertragspartnerInfo.Nachname);
                }
                inputFields.Add("ShowVertragspartner", 1);
            }
            else
            {
                inputFields.Add("ShowVertragspartner", 0);
            }

            inputFields.Add("Gebuehren", Gebuehren);
            inputFields.Add("Zusatztexte", Zusatztexte);

            // The four legal text resources are loaded in one query and then picked by name in
            // memory.
            var Textressourcen = await a1DbContext.TextRessourcens.Where(a => a.Name == "Step1Widerrufbelehrungheadline" ||
                                                                              a.Name == "Step1Widerrufbelehrung" ||
                                                                              a.Name == "Step1WiderrufsfolgenHeadline" ||
                                                                              a.Name == "Step1Widerrufsfolgen").ToListAsync();
            inputFields.Add("Step1Widerrufbelehrungheadline", Textressourcen.Where(a => a.Name == "Step1Widerrufbelehrungheadline").FirstOrDefault()!.Text!);
            inputFields.Add("Step1Widerrufbelehrung", Textressourcen.Where(a => a.Name == "Step1Widerrufbelehrung").FirstOrDefault()!.Text!);
            inputFields.Add("Step1WiderrufsfolgenHeadline", Textressourcen.Where(a => a.Name == "Step1WiderrufsfolgenHeadline").FirstOrDefault()!.Text!);
            inputFields.Add("Step1Widerrufsfolgen", Textressourcen.Where(a => a.Name == "Step1Widerrufsfolgen").FirstOrDefault()!.Text!);

            // The response status decides the return value; the body bytes are passed on only when
            // the status indicates success.
            var result = await dmsHttpClient.GetStudiengangDokumentAsPDF(studgangkey, 50, inputFields);
            var HttpRuckmeldung = result.Item1;
            var resultBytes = result.Item2;
            if (HttpRuckmeldung.IsSuccessStatusCode)
            {
                return resultBytes;
            }
            else
            {
                return null;
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Resolves a discount code to one partner discount, or to null. Candidates must be active,
    /// match the code exactly and have today inside their optional validity window; a null bound is
    /// open and both ends are inclusive.
    /// </summary>
    public async Task<RabattViewModel> CheckRabattCode(string rabattCode, string? studgangkey = null, DateTime? startDatum = null)
    {
        // An empty or null code returns null without opening a context.
        if (string.IsNullOrEmpty(rabattCode))
            return null!;

        using var a1Context = a1DbContextFactory.CreateDbContext();

        List<Rabattpartner> rabattPartners = await a1Context.Rabattpartners
            .Include(a => a.RabattpartnerKursstarts)
            .Include(a => a.RabattpartnerStudiengaenges)
            .Include(a => a.RabattpartnerFachbereiches)
            .Where(p => p.Aktuell == true && p.Rabattcode == rabattCode &&
                        (p.GueltigVon.HasValue ? p.GueltigVon <= DateTime.Today : true) &&
                        (p.GueltigBis.HasValue ? p.GueltigBis >= DateTime.Today : true))
            .ToListAsync();

        // The course filter runs in memory on the loaded partners and only when the key names an
        // existing template; an unknown key applies no course restriction.
        if (!string.IsNullOrEmpty(studgangkey))
        {
            var studiengang = await a1Context.TemplateStudiengangs
                .Where(s => s.STUDGANGKEY == studgangkey)
                .Select(a => new { a.Bereich, IdFakultaet = a.IdFakultaet })
                .FirstOrDefaultAsync();          

            if (studiengang != null)
            {
                // Subject-area rule: no entries, or one matching the course area and, if it names
                // one, the faculty. Course rule: no entries, an unblocked entry for this key, or
                // only blocked entries, none of them for this key, so an all-blocked list acts as
                // an exclusion list. Example: entries only for a blocked X let course Y through
                // and reject X.
                rabattPartners = rabattPartners.Where(s => (!s.RabattpartnerFachbereiches.Any() || s.RabattpartnerFachbereiches.Any(a => a.TemplateStudiengangBereichId == studiengang.Bereich && (a.FakultaetId.HasValue ? a.FakultaetId == studiengang.IdFakultaet : true)))
                                                       && (!s.RabattpartnerStudiengaenges.Any()
                                                           || s.RabattpartnerStudiengaenges.Any(a => a.STUDGANGKEY == studgangkey && !a.IsGesperrt.GetValueOrDefault())
                                                           || (s.RabattpartnerStudiengaenges.All(a => a.IsGesperrt.GetValueOrDefault()) && !s.RabattpartnerStudiengaenges.Any(a => a.STUDGANGKEY == studgangkey))))
                    .ToList();
            }
        }

        // Partners without start dates always pass; the others need an exact match with the given
        // date and time.
        if (startDatum.HasValue)
            rabattPartners = rabattPartners.Where(s => s.RabattpartnerKursstarts.Any() ? s.RabattpartnerKursstarts.Any(a => a.Startdatum == startDatum) : true)
                .ToList();

        // The first remaining partner wins. The query has no ordering, so which one that is
        // depends on the order in which the database returned the rows.
        if (rabattPartners != null && rabattPartners.Any())
        {
            return new()
            {
                Rabatttyp = rabattPartners.First().Rabatttyp,
                Rabattwert = rabattPartners.First().Rabattwert,
                ID = rabattPartners.First().ID
            };
        }

        return null!;
    }



}
