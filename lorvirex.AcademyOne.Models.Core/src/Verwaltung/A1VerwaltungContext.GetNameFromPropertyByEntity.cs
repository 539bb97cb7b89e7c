/*
 * Turns one property value of an entity object into display text by resolving key values to
 * readable labels from related lookup data. A single private method first dispatches on the
 * runtime type of the entity, then on the exact property name. Each matching case runs one lookup
 * that filters a set on the key, projects a label and takes the first hit. Values that match no
 * case, or whose runtime type does not fit their case's guard, fall back to their own ToString
 * text. Null values give an empty string, byte arrays give a fixed marker, and a key with no
 * matching row gives null.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class A1VerwaltungContext : DbContext
    {
        /// <summary>
        /// Returns display text for value, read as the content of the property named propertyName.
        /// Only the runtime type of entity is used; its members are never read. Resolution order is
        /// a null check, a byte array check, then a type switch whose nested name switch picks a
        /// lookup. Each lookup runs at once through FirstOrDefault, so one call costs at most one
        /// lookup, and none on a fallback. Callers get string.Empty for a null value, null for a
        /// key without a match, and value.ToString() when nothing applies.
        /// </summary>
        private string GetNameFromPropertyByEntity(object entity, string propertyName, object value)
        {
            // Null is handled before any type test, so no case below ever sees null. The result
            // here is string.Empty, unlike the null that comes back when a lookup finds no row.
            if (value == null)
            {
                return string.Empty;
            }

            // Any byte array, whatever its length or entity, yields the same fixed marker text.
            // The ToString fallback would print only the array's type name.
            if (value is byte[])
            {
                return "Byte[] ...";
            }

            // These scratch locals are shared by every case. Each case assigns stringValue before
            // its break, which satisfies definite assignment for the return after the inner
            // switch.
            int intValue;
            Guid guidValue;
            // intValue and guidValue are captured by the lookup lambdas. FirstOrDefault runs each
            // query immediately, so reusing the same local in a later call cannot change an
            // earlier result.
            string stringValue;
            // The outer dispatch uses type patterns with discards, and these never match null. A
            // null entity with a non-null value therefore lands in the final default and returns
            // value.ToString(). Patterns are tried top to bottom, so an entity matching more than
            // one listed type takes the earliest.
            switch (entity)
            {
                // For StudentKur, most keys are ints resolved against Bankverbindungs, People,
                // KuendigungsGruendes, Sozialstatuses, Adresses, TemplateStudiengangVariantens,
                // Zahlforms and Zahlungsweises. StatusID is the only key here matched as a string.
                // Any other property name, or a key whose boxed type differs from the one its case
                // expects, falls to the default.
                case StudentKur _:
                    // propertyName is compared with ordinal, case-sensitive equality, so names
                    // must match exactly as written in the case labels. For example, "StatusId"
                    // would not reach the StatusID case and would be printed raw.
                    switch (propertyName)
                    {
                        // The when clause is checked after the name matches. A value boxed as
                        // long, short or string fails it and is printed raw instead of being
                        // looked up. A boxed int? that has a value boxes as a plain int and does
                        // pass.
                        case "aktBank" when value is int:
                            intValue = (int)value;
                            // Finds the Bankverbindungs row whose BVID equals the key and returns
                            // its Empfaenger. When no row has that key, FirstOrDefault yields null
                            // and the method returns null, not the number.
                            stringValue = Bankverbindungs
                                .Where(s => s.BVID == intValue)
                                .Select(x => x.Empfaenger)
                                .FirstOrDefault();
                            break;
                        // Ausbilder, KostentraegerPerson and Vertragspartner all resolve a PID in
                        // People the same way: first name, one space, last name. For example,
                        // Vorname "First" and Nachname "Last" give "First Last".
                        case "Ausbilder" when value is int:
                            intValue = (int)value;
                            stringValue = People
                                .Where(s => s.PID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        // This is a second person reference on the same entity with the same name
                        // format. Two properties holding the same PID therefore render identical
                        // text.
                        case "KostentraegerPerson" when value is int:
                            intValue = (int)value;
                            stringValue = People
                                .Where(s => s.PID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        case "Vertragspartner" when value is int:
                            intValue = (int)value;
                            stringValue = People
                                .Where(s => s.PID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        // The termination-reason set is keyed on KuendigungsGrundId rather than a
                        // generic Id, and the result is its Name column.
                        case "KuendigungsGrund" when value is int:
                            intValue = (int)value;
                            stringValue = KuendigungsGruendes
                                .Where(s => s.KuendigungsGrundId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        // Sozialstatuses is keyed on SozialID, the same name as the property, and
                        // Sozialstatus1 is the label column returned.
                        case "SozialID" when value is int:
                            intValue = (int)value;
                            stringValue = Sozialstatuses
                                .Where(s => s.SozialID == intValue)
                                .Select(x => x.Sozialstatus1)
                                .FirstOrDefault();
                            break;
                        // Unlike the other keys of this entity, the status key is a string and is
                        // compared as such. An int value for StatusID fails the pattern and is
                        // printed raw. The pattern variable statusId carries the key into the
                        // lambda.
                        case "StatusID" when value is string statusId:
                            stringValue = Statuses
                                .Where(s => s.StatusID == statusId)
                                .Select(x => x.Status1)
                                .FirstOrDefault();
                            break;
                        // STA_Rechnung and STA_Versand both resolve an AID in Adresses. An address
                        // is rendered as street, comma, postcode, space, town; for example Strasse
                        // "A", Plz "B", Ort "C" give "A, B C".
                        case "STA_Rechnung" when value is int:
                            intValue = (int)value;
                            stringValue = Adresses
                                .Where(s => s.AID == intValue)
                                .Select(x => $"{x.Strasse}, {x.Plz} {x.Ort}")
                                .FirstOrDefault();
                            break;
                        case "STA_Versand" when value is int:
                            intValue = (int)value;
                            stringValue = Adresses
                                .Where(s => s.AID == intValue)
                                .Select(x => $"{x.Strasse}, {x.Plz} {x.Ort}")
                                .FirstOrDefault();
                            break;
                        // StudiengangVariante and StudiengangVarianteBeforeChange share the same
                        // TemplateStudiengangVariantens lookup on Id. Both properties therefore
                        // render a variant id by its Name.
                        case "StudiengangVariante" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "StudiengangVarianteBeforeChange" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        // ZahlformID resolves through Zahlforms to Zahlform1. The same lookup
                        // recurs for StudentKursGebuehr and Zahlung.
                        case "ZahlformID" when value is int:
                            intValue = (int)value;
                            stringValue = Zahlforms
                                .Where(s => s.ZahlformID == intValue)
                                .Select(x => x.Zahlform1)
                                .FirstOrDefault();
                            break;
                        // Zahlungsweises is keyed on ZahlungsweiseID and labeled by
                        // Zahlungsweise1.
                        case "ZahlungsweiseID" when value is int:
                            intValue = (int)value;
                            stringValue = Zahlungsweises
                                .Where(s => s.ZahlungsweiseID == intValue)
                                .Select(x => x.Zahlungsweise1)
                                .FirstOrDefault();
                            break;
                        // Every StudentKur property not listed above reaches here and uses
                        // ToString. For a DateTime or decimal value, that output follows the
                        // current culture.
                        default:
                            return value.ToString();
                    }

                    // This line is reached only through a break from a matched inner case.
                    // stringValue therefore holds that case's lookup result, which may be null.
                    return stringValue;
                // For StudentKursGebuehr, two int keys are resolved: the fee kind from
                // lst_StudiengebuehrArts by ID, and ZahlformID from Zahlforms. All other
                // properties print raw.
                case StudentKursGebuehr _:
                    switch (propertyName)
                    {
                        case "Studiengebuehr_Art" when value is int:
                            intValue = (int)value;
                            // The fee-kind list exposes a label column named exactly like the
                            // property, Studiengebuehr_Art.
                            stringValue = lst_StudiengebuehrArts
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Studiengebuehr_Art)
                                .FirstOrDefault();
                            break;
                        case "ZahlformID" when value is int:
                            intValue = (int)value;
                            stringValue = Zahlforms
                                .Where(s => s.ZahlformID == intValue)
                                .Select(x => x.Zahlform1)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For Person, the Anrede, Titel and Zulassungsweg ids become labels.
                // Zulassungsweges matches on Id while lst_Anredes and lst_Titels match on ID, so
                // each lambda keeps its own column name.
                case Person _:
                    switch (propertyName)
                    {
                        // lst_Anredes and lst_Titels both key on ID and expose a label column
                        // carrying the property's own name, Anrede and Titel.
                        case "Anrede" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Anredes
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Anrede)
                                .FirstOrDefault();
                            break;
                        case "Titel" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Titels
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Titel)
                                .FirstOrDefault();
                            break;
                        case "Zulassungsweg" when value is int:
                            intValue = (int)value;
                            stringValue = Zulassungsweges
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For Adresse, PID renders the referenced person as first and last name, and Rolle
                // resolves in lst_Rolles on ID to Bezeichnung.
                case Adresse _:
                    switch (propertyName)
                    {
                        case "PID" when value is int:
                            intValue = (int)value;
                            stringValue = People
                                .Where(s => s.PID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        case "Rolle" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Rolles
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // StudentKursAbschlussDokumente mixes key types: Modul is a Guid and the other
                // three are ints. A Guid given for an int case, or the reverse, fails the when
                // clause and falls to the default.
                case StudentKursAbschlussDokumente _:
                    switch (propertyName)
                    {
                        // Module labels are name, a space, then code; for example ModulName "Name"
                        // and ModulCode "M1" give "Name M1". Every Moduls lookup uses this format
                        // except VersionModulId, which returns a version instead.
                        case "Modul" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => $"{x.ModulName} {x.ModulCode}")
                                .FirstOrDefault();
                            break;
                        // Herkunft and Typ read from separate sets that both expose Bezeichnung.
                        // The Typ set, AbschlussdokumentenTypens, is shared with
                        // ModulAbschlussDokumente.
                        case "Herkunft" when value is int:
                            intValue = (int)value;
                            stringValue = AbschlussDokumentHerkunfts
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        // The label is reached through two navigations, from the StudiumLZ row via
                        // KRLZ to LZDetail and its Bez. StudiumLZDatum resolves its StudiumLZID
                        // through the same chain.
                        case "StudiumLzId" when value is int:
                            intValue = (int)value;
                            stringValue = StudiumLZs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.KRLZ.LZDetail.Bez)
                                .FirstOrDefault();
                            break;
                        case "Typ" when value is int:
                            intValue = (int)value;
                            stringValue = AbschlussdokumentenTypens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For StudiumLZ, only KRLZID is resolved.
                case StudiumLZ _:
                    switch (propertyName)
                    {
                        // KursrichtlinieLZs is filtered on its own KRLZID and projected through
                        // LZDetail. This chain is one navigation shorter than the one that starts
                        // at StudiumLZs.
                        case "KRLZID" when value is int:
                            intValue = (int)value;
                            stringValue = KursrichtlinieLZs
                                .Where(s => s.KRLZID == intValue)
                                .Select(x => x.LZDetail.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For StudiumLZDatum, the submission type key is a string compared with
                // IDEinreichArt, while StudiumLZID is an int resolved through the KRLZ chain.
                case StudiumLZDatum _:
                    switch (propertyName)
                    {
                        // The string pattern binds einreichungTyp only when value really is a
                        // string. An int value for this property skips the case and prints raw.
                        case "EinreichungTyp" when value is string einreichungTyp:
                            stringValue = EinreichungArts
                                .Where(s => s.IDEinreichArt == einreichungTyp)
                                .Select(x => x.EinreichName)
                                .FirstOrDefault();
                            break;
                        case "StudiumLZID" when value is int:
                            intValue = (int)value;
                            stringValue = StudiumLZs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.KRLZ.LZDetail.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // StudiumLZModule has four keys of three types: EinrechungTypID is a string,
                // ModulLZDetailID and StudentSeminarID are ints, and TeilnehmerModulId is a Guid.
                // Each property name must match as spelled here.
                case StudiumLZModule _:
                    switch (propertyName)
                    {
                        case "EinrechungTypID" when value is string einreichungTypId:
                            stringValue = EinreichungArts
                                .Where(s => s.IDEinreichArt == einreichungTypId)
                                .Select(x => x.EinreichName)
                                .FirstOrDefault();
                            break;
                        // ModulLZDetails is keyed on IDModulLZDetail and labeled by Bezeichnung.
                        // The same lookup serves ModulLZDetailID, ModulLzDetailId and
                        // StudiumModulLzId on other entities.
                        case "ModulLZDetailID" when value is int:
                            intValue = (int)value;
                            stringValue = ModulLZDetails
                                .Where(s => s.IDModulLZDetail == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        // A student seminar is labeled by the SeminarTitel of its
                        // SeminarEinheitNavigation, not by its own fields. This lookup recurs for
                        // StudiumLZModuleVersuche, StudiumSem and Zahlung.
                        case "StudentSeminarID" when value is int:
                            intValue = (int)value;
                            stringValue = StudentSeminars
                                .Where(s => s.ID == intValue)
                                .Select(x => x.SeminarEinheitNavigation.SeminarTitel)
                                .FirstOrDefault();
                            break;
                        // A participant module is labeled by the name and code of its Modul
                        // navigation, the same format as a direct Moduls lookup.
                        case "TeilnehmerModulId" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = TeilnehmerModules
                                .Where(s => s.TeilnehmerModulID == guidValue)
                                .Select(x => $"{x.Modul.ModulName} {x.Modul.ModulCode}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // StudiumLZModuleVersuche has the same two int lookups as StudiumLZModule. Its
                // seminar property is spelled StudentSeminarId with a lower-case d, so the two
                // entities need different case labels.
                case StudiumLZModuleVersuche _:
                    switch (propertyName)
                    {
                        case "ModulLZDetailID" when value is int:
                            intValue = (int)value;
                            stringValue = ModulLZDetails
                                .Where(s => s.IDModulLZDetail == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "StudentSeminarId" when value is int:
                            intValue = (int)value;
                            stringValue = StudentSeminars
                                .Where(s => s.ID == intValue)
                                .Select(x => x.SeminarEinheitNavigation.SeminarTitel)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For StudiumLH, Adresse resolves to the street, postcode and town text. KRLHID
                // resolves through the LH navigation of the matching KursrichtlinieLHs row to its
                // Bez.
                case StudiumLH _:
                    switch (propertyName)
                    {
                        case "Adresse" when value is int:
                            intValue = (int)value;
                            stringValue = Adresses
                                .Where(s => s.AID == intValue)
                                .Select(x => $"{x.Strasse}, {x.Plz} {x.Ort}")
                                .FirstOrDefault();
                            break;
                        // Every KursrichtlinieLHs lookup goes through the LH navigation. The same
                        // KRLHID lookup appears for KursrichtlinieLZ, under the property name
                        // KursrichtlinieLH, and for KursrichtlinieSem.
                        case "KRLHID" when value is int:
                            intValue = (int)value;
                            stringValue = KursrichtlinieLHs
                                .Where(s => s.KRLHID == intValue)
                                .Select(x => x.LH.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // StudiumLHModul has an int address key plus two Guid keys: one for the module and
                // one for the teaching-unit template.
                case StudiumLHModul _:
                    switch (propertyName)
                    {
                        case "Adresse" when value is int:
                            intValue = (int)value;
                            stringValue = Adresses
                                .Where(s => s.AID == intValue)
                                .Select(x => $"{x.Strasse}, {x.Plz} {x.Ort}")
                                .FirstOrDefault();
                            break;
                        case "ModulID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => $"{x.ModulName} {x.ModulCode}")
                                .FirstOrDefault();
                            break;
                        // ModulLehreinheitTemplates is searched on IDModulLehreinheit with a Guid
                        // key and labeled by Bezeichnung. Five entities in this method use this
                        // lookup.
                        case "ModulLehreinheitTemplateID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = ModulLehreinheitTemplates
                                .Where(s => s.IDModulLehreinheit == guidValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For StudiumSem, KRSEMID goes through a navigation to a seminar title, while
                // SeminarTemplateID reads Seminars directly and prefixes the id in brackets.
                case StudiumSem _:
                    switch (propertyName)
                    {
                        // The title comes from the SeminarTemplate attached to the matching
                        // KursrichtlinieSems row, not from a Seminars lookup.
                        case "KRSEMID" when value is int:
                            intValue = (int)value;
                            stringValue = KursrichtlinieSems
                                .Where(s => s.KRSEMID == intValue)
                                .Select(x => x.SeminarTemplate.SeminarTitel)
                                .FirstOrDefault();
                            break;
                        // Seminar templates show the bracketed id, a space and the title; SemID 12
                        // with title "T" gives "[12] T". The bracketed id comes from the row
                        // itself, so it equals the searched key.
                        case "SeminarTemplateID" when value is int:
                            intValue = (int)value;
                            stringValue = Seminars
                                .Where(s => s.SemID == intValue)
                                .Select(x => $"[{x.SemID}] {x.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        case "StudentSeminarID" when value is int:
                            intValue = (int)value;
                            stringValue = StudentSeminars
                                .Where(s => s.ID == intValue)
                                .Select(x => x.SeminarEinheitNavigation.SeminarTitel)
                                .FirstOrDefault();
                            break;
                        case "TeilnehmerModulId" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = TeilnehmerModules
                                .Where(s => s.TeilnehmerModulID == guidValue)
                                .Select(x => $"{x.Modul.ModulName} {x.Modul.ModulCode}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For StudentSeminar, only SeminarEinheit is resolved.
                case StudentSeminar _:
                    switch (propertyName)
                    {
                        case "SeminarEinheit" when value is int:
                            intValue = (int)value;
                            // A seminar unit shows its bracketed id, then the start date and a
                            // dash when DatumVon is set, then the title. Id 7 with a start date
                            // gives "[7] <date> - T", and without one "[7] T". ToShortDateString
                            // follows the current culture.
                            stringValue = SeminarEinheits
                                .Where(s => s.SemEinheitID == intValue)
                                .Select(x => $"[{x.SemEinheitID}] {(x.DatumVon.HasValue ? $"{x.DatumVon.Value.ToShortDateString()} - " : "")}{x.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TeilnehmerModule, ModulID is a Guid resolved to module name and code, and
                // ModulTypId is an int resolved to the module type.
                case TeilnehmerModule _:
                    switch (propertyName)
                    {
                        case "ModulID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => $"{x.ModulName} {x.ModulCode}")
                                .FirstOrDefault();
                            break;
                        // Modultyps keys on ID and labels with Beschreibung.
                        // TemplateStudiengangModule resolves its ModulTypId the same way.
                        case "ModulTypId" when value is int:
                            intValue = (int)value;
                            stringValue = Modultyps
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Beschreibung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // StudiumDokumente has six resolvable keys. Two of them, ModulId and
                // ModulLehreinheitTemplateID, are Guids; the rest are ints.
                case StudiumDokumente _:
                    switch (propertyName)
                    {
                        // DokumentenPoolTypens matches on the lower-case typId column and returns
                        // DokumentenTyp. TemplateStudiengangDokumente and KursDokumente use the
                        // same lookup.
                        case "DokumentenTyp" when value is int:
                            intValue = (int)value;
                            stringValue = DokumentenPoolTypens
                                .Where(s => s.typId == intValue)
                                .Select(x => x.DokumentenTyp)
                                .FirstOrDefault();
                            break;
                        // Course and module documents are both labeled by Titel, but their key
                        // columns differ: KursDokId for KursDokumentes and IDDokument for
                        // ModulDokumentes.
                        case "KursDokID" when value is int:
                            intValue = (int)value;
                            stringValue = KursDokumentes
                                .Where(s => s.KursDokId == intValue)
                                .Select(x => x.Titel)
                                .FirstOrDefault();
                            break;
                        // LHs is keyed on LHID and shown by Bez. LehreinheitID on KursDokumente
                        // and LH on templ_LZDetail resolve through it too.
                        case "LHID" when value is int:
                            intValue = (int)value;
                            stringValue = LHs
                                .Where(s => s.LHID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        case "ModulDokID" when value is int:
                            intValue = (int)value;
                            stringValue = ModulDokumentes
                                .Where(s => s.IDDokument == intValue)
                                .Select(x => x.Titel)
                                .FirstOrDefault();
                            break;
                        case "ModulId" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => $"{x.ModulName} {x.ModulCode}")
                                .FirstOrDefault();
                            break;
                        case "ModulLehreinheitTemplateID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = ModulLehreinheitTemplates
                                .Where(s => s.IDModulLehreinheit == guidValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For Kontaktdaten, PID renders the referenced person as first and last name,
                // exactly as for Adresse.
                case Kontaktdaten _:
                    switch (propertyName)
                    {
                        case "PID" when value is int:
                            intValue = (int)value;
                            stringValue = People
                                .Where(s => s.PID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // Zahlung has six keys. Five use table lookups, and SepaLastschriftArt is decided
                // in code without any lookup.
                case Zahlung _:
                    switch (propertyName)
                    {
                        case "Adresse" when value is int:
                            intValue = (int)value;
                            stringValue = Adresses
                                .Where(s => s.AID == intValue)
                                .Select(x => $"{x.Strasse}, {x.Plz} {x.Ort}")
                                .FirstOrDefault();
                            break;
                        // BPID resolves a Bildungspartners row to its Firma field.
                        case "BPID" when value is int:
                            intValue = (int)value;
                            stringValue = Bildungspartners
                                .Where(s => s.BPID == intValue)
                                .Select(x => x.Firma)
                                .FirstOrDefault();
                            break;
                        // GebuehrArts is keyed on GebuehrArtID and labeled by GebuehrArt1.
                        case "GebuehrArtID" when value is int:
                            intValue = (int)value;
                            stringValue = GebuehrArts
                                .Where(s => s.GebuehrArtID == intValue)
                                .Select(x => x.GebuehrArt1)
                                .FirstOrDefault();
                            break;
                        case "SepaLastschriftArt" when value is int:
                            intValue = (int)value;
                            // Only the value 1 yields "Erstlastschrift"; every other int,
                            // including 0 and negative values, yields "Folgelastschrift". This
                            // case never returns null and never falls back to the raw number.
                            stringValue = intValue == 1 ? "Erstlastschrift" : "Folgelastschrift";
                            break;
                        case "StudentSeminarID" when value is int:
                            intValue = (int)value;
                            stringValue = StudentSeminars
                                .Where(s => s.ID == intValue)
                                .Select(x => x.SeminarEinheitNavigation.SeminarTitel)
                                .FirstOrDefault();
                            break;
                        case "ZahlformID" when value is int:
                            intValue = (int)value;
                            stringValue = Zahlforms
                                .Where(s => s.ZahlformID == intValue)
                                .Select(x => x.Zahlform1)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TeilnehmerDokumente, the status and type ids each resolve to Name in their
                // own set, keyed by TeilnehmerDokumenteStatusId and TeilnehmerDokumenteTypId.
                case TeilnehmerDokumente _:
                    switch (propertyName)
                    {
                        case "StatusId" when value is int:
                            intValue = (int)value;
                            stringValue = TeilnehmerDokumenteStatuses
                                .Where(s => s.TeilnehmerDokumenteStatusId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "TypId" when value is int:
                            intValue = (int)value;
                            stringValue = TeilnehmerDokumenteTyps
                                .Where(s => s.TeilnehmerDokumenteTypId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // TemplateStudiengang has seven table lookups, one culture lookup and three fixed
                // texts for EinsendearbeitFristArt. Kostenstelle and Kostentraeger both read
                // Kostenstellens on its Kostenstelle column, so the same id renders identically
                // under either property.
                case TemplateStudiengang _:
                    switch (propertyName)
                    {
                        case "AbschlussTypId" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangAbschlussTyps
                                .Where(s => s.AbschlussTypId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        // TemplateStudiengangBereiches and Lehrgangsforms both key on a lower-case
                        // id column, and the lambdas use that exact member name.
                        case "Bereich" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangBereiches
                                .Where(s => s.id == intValue)
                                .Select(x => x.Bereich)
                                .FirstOrDefault();
                            break;
                        case "IdFakultaet" when value is int:
                            intValue = (int)value;
                            stringValue = Fakultaetens
                                .Where(s => s.IdFakultaet == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        // The stored Kostenstelle value is itself the key column of
                        // Kostenstellens, and the label returned is its Bezeichnung.
                        case "Kostenstelle" when value is int:
                            intValue = (int)value;
                            stringValue = Kostenstellens
                                .Where(s => s.Kostenstelle == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "Lehrgangsform" when value is int:
                            intValue = (int)value;
                            stringValue = Lehrgangsforms
                                .Where(s => s.id == intValue)
                                .Select(x => x.Lehrgangsform1)
                                .FirstOrDefault();
                            break;
                        // The StudiengangDekan id is looked up among SeminarDozs by SemDozID, not
                        // in People, and shown as first and last name.
                        case "StudiengangDekan" when value is int:
                            intValue = (int)value;
                            stringValue = SeminarDozs
                                .Where(s => s.SemDozID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        case "LCID" when value is int:
                            intValue = (int)value;
                            // LCID is resolved without any data set: the specific cultures known
                            // to the runtime are enumerated in memory, and the first one with that
                            // locale id supplies its DisplayName. Its wording depends on the
                            // runtime and its current UI culture. An id unknown to the runtime
                            // gives null.
                            stringValue = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures)
                                .Where(x => x.LCID == intValue)
                                .Select(x => x.DisplayName)
                                .FirstOrDefault();
                            break;
                        case "Kostentraeger" when value is int:
                            intValue = (int)value;
                            stringValue = Kostenstellens
                                .Where(s => s.Kostenstelle == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        // Each of the three EinsendearbeitFristArt cases combines a type test with
                        // a constant test, so they match only an int equal to 1, 2 or 3. Any other
                        // int, such as 0 or 4, matches none of them and reaches the default, which
                        // prints the number itself.
                        case "EinsendearbeitFristArt" when value is int intValue1 and 1:
                            stringValue = "Mitte des Folgemonats";
                            break;
                        case "EinsendearbeitFristArt" when value is int intValue1 and 2:
                            stringValue = "Anzahl an Tagen";
                            break;
                        case "EinsendearbeitFristArt" when value is int intValue1 and 3:
                            stringValue = "Anzahl an Werktagen";
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangBildungspartnerAnsprechpartner, AnsprechpartnerId names a
                // user from Benutzers, and StandortId resolves to the Name in
                // AnsprechpartnerStandorts.
                case TemplateStudiengangBildungspartnerAnsprechpartner _:
                    switch (propertyName)
                    {
                        // Benutzers is keyed on a lower-case id column. The same user lookup names
                        // BetreuerID for BetreuerStudgang and BetreuerKur.
                        case "AnsprechpartnerId" when value is int:
                            intValue = (int)value;
                            stringValue = Benutzers
                                .Where(s => s.id == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        case "StandortId" when value is int:
                            intValue = (int)value;
                            stringValue = AnsprechpartnerStandorts
                                .Where(s => s.AnsprechpartnerStandortId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // TemplateStudiengangDokumente resolves document type, teaching-unit template,
                // variant and Zulassungsweg ids, each through a lookup also used elsewhere in this
                // method.
                case TemplateStudiengangDokumente _:
                    switch (propertyName)
                    {
                        case "DokumentenTyp" when value is int:
                            intValue = (int)value;
                            stringValue = DokumentenPoolTypens
                                .Where(s => s.typId == intValue)
                                .Select(x => x.DokumentenTyp)
                                .FirstOrDefault();
                            break;
                        // templ_LHs is keyed on ID and shown by Bez. templ_SeminarStudgang and LH
                        // reuse it through their templ_LHID property.
                        case "LehreinheitTemplateID" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LHs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        case "StudiengangVariante" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "ZulassungswegId" when value is int:
                            intValue = (int)value;
                            stringValue = Zulassungsweges
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangDozent, SemDozID names a lecturer from SeminarDozs as
                // first and last name.
                case TemplateStudiengangDozent _:
                    switch (propertyName)
                    {
                        case "SemDozID" when value is int:
                            intValue = (int)value;
                            stringValue = SeminarDozs
                                .Where(s => s.SemDozID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For BetreuerStudgang, only BetreuerID is resolved, as a user name from
                // Benutzers.
                case BetreuerStudgang _:
                    switch (propertyName)
                    {
                        case "BetreuerID" when value is int:
                            intValue = (int)value;
                            stringValue = Benutzers
                                .Where(s => s.id == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // In TemplateStudiengangModule, ModulID and VersionModulId are both Guid keys into
                // Moduls. The first yields name and code; the second yields a version number
                // through the ModulVersionVersionModul navigation.
                case TemplateStudiengangModule _:
                    switch (propertyName)
                    {
                        // ModulGruppes resolves a group id on Id to its Name.
                        case "ModulGruppeId" when value is int:
                            intValue = (int)value;
                            stringValue = ModulGruppes
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "ModulID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => $"{x.ModulName} {x.ModulCode}")
                                .FirstOrDefault();
                            break;
                        case "ModulTypId" when value is int:
                            intValue = (int)value;
                            stringValue = Modultyps
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Beschreibung)
                                .FirstOrDefault();
                            break;
                        case "StudiengangVariante" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "VersionModulId" when value is Guid:
                            guidValue = (Guid)value;
                            // The version is formatted with the pattern "0.0", which always shows
                            // exactly one decimal place and rounds beyond it. For example, 2 gives
                            // "2.0" and 1.26 gives "1.3"; the decimal separator follows the
                            // current culture.
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => x.ModulVersionVersionModul.Version.ToString("0.0"))
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangPruefung, the Typ id resolves through PruefungTyps on
                // idTyp to Typ. ModulPruefung uses the same lookup.
                case TemplateStudiengangPruefung _:
                    switch (propertyName)
                    {
                        case "Typ" when value is int:
                            intValue = (int)value;
                            stringValue = PruefungTyps
                                .Where(s => s.idTyp == intValue)
                                .Select(x => x.Typ)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangPruefungKataloge, the TemplateStudgangPruefungId resolves
                // to the Name of the TemplateStudiengangPruefungs row.
                case TemplateStudiengangPruefungKataloge _:
                    switch (propertyName)
                    {
                        case "TemplateStudgangPruefungId" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangPruefungs
                                .Where(s => s.TemplateStudgangPruefungId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangVarianten, Kostenstelle reads Kostenstellens in the same
                // way as for TemplateStudiengang and Kur.
                case TemplateStudiengangVarianten _:
                    switch (propertyName)
                    {
                        case "Kostenstelle" when value is int:
                            intValue = (int)value;
                            stringValue = Kostenstellens
                                .Where(s => s.Kostenstelle == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangVariantenVerlaufsplan, VariantenId resolves to the
                // variant Name.
                case TemplateStudiengangVariantenVerlaufsplan _:
                    switch (propertyName)
                    {
                        case "VariantenId" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // TemplateStudiengangVoraussetzungen has three int keys. Its variant property is
                // named TemplateStudiengangVariante, while other entities use StudiengangVariante,
                // VarianteId or VariantenId for the same lookup.
                case TemplateStudiengangVoraussetzungen _:
                    switch (propertyName)
                    {
                        // Voraussetzungens is keyed on VoraussetzungId and labeled by Name.
                        case "VoraussetzungId" when value is int:
                            intValue = (int)value;
                            stringValue = Voraussetzungens
                                .Where(s => s.VoraussetzungId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "ZulassungswegId" when value is int:
                            intValue = (int)value;
                            stringValue = Zulassungsweges
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "TemplateStudiengangVariante" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For templ_LH, LehrformID is a string key into Lehrforms shown as Lehrform1, and
                // the Guid template key is shown by Bezeichnung. LH repeats both cases and adds
                // templ_LHID.
                case templ_LH _:
                    switch (propertyName)
                    {
                        // A numeric value for LehrformID fails the string pattern and is printed
                        // as is.
                        case "LehrformID" when value is string lehrformId:
                            stringValue = Lehrforms
                                .Where(s => s.LehrformID == lehrformId)
                                .Select(x => x.Lehrform1)
                                .FirstOrDefault();
                            break;
                        case "ModulLehreinheitTemplateID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = ModulLehreinheitTemplates
                                .Where(s => s.IDModulLehreinheit == guidValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For templ_LZ, the Leistungsart and LZForm ids resolve in lst_Leistungs and
                // LZForms, both keyed on ID.
                case templ_LZ _:
                    switch (propertyName)
                    {
                        case "Leistungsart" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Leistungs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Leistungsart)
                                .FirstOrDefault();
                            break;
                        case "LZForm" when value is int:
                            intValue = (int)value;
                            stringValue = LZForms
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For templ_LZDetail, LH reads LHs by LHID and returns Bez, while templ_LZID reads
                // templ_LZs by ID and returns Bezeichnung.
                case templ_LZDetail _:
                    switch (propertyName)
                    {
                        case "LH" when value is int:
                            intValue = (int)value;
                            stringValue = LHs
                                .Where(s => s.LHID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        case "templ_LZID" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LZs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For templ_LZDetailErsatz, the referenced templ_LZDetails row is shown by its
                // Bez.
                case templ_LZDetailErsatz _:
                    switch (propertyName)
                    {
                        case "templ_LZDID" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LZDetails
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // Both keys of templ_LZDetail_Achievement point into templ_LZDetails and render
                // the same way, so the two properties differ only in which detail row they name.
                case templ_LZDetail_Achievement _:
                    switch (propertyName)
                    {
                        case "IDLeadsToAchieveLZDetail" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LZDetails
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        case "IDTemplateLZDetailBase" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LZDetails
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For templ_LZInhalt, templ_LZDetailID uses the same templ_LZDetails lookup by ID.
                case templ_LZInhalt _:
                    switch (propertyName)
                    {
                        case "templ_LZDetailID" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LZDetails
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For templ_SeminarStudgang, Seminar uses the bracketed-id seminar format and
                // templ_LHID uses the templ_LHs Bez.
                case templ_SeminarStudgang _:
                    switch (propertyName)
                    {
                        case "Seminar" when value is int:
                            intValue = (int)value;
                            stringValue = Seminars
                                .Where(s => s.SemID == intValue)
                                .Select(x => $"[{x.SemID}] {x.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        case "templ_LHID" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LHs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplatePruefungskriterium, Kriterium resolves in lst_Pruefungskriteria on
                // ID. ModulAbschlusskriterium also has a Kriterium property but resolves it in a
                // different list.
                case TemplatePruefungskriterium _:
                    switch (propertyName)
                    {
                        case "Kriterium" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Pruefungskriteria
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Kriterium)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For Anmeldung_Seminar, Land resolves an id in Laenders, keyed on ID, to its Land
                // text.
                case Anmeldung_Seminar _:
                    switch (propertyName)
                    {
                        case "Land" when value is int:
                            intValue = (int)value;
                            stringValue = Laenders
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Land)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For TemplateStudiengangPraxisbetriebe, PraxisbetriebId resolves to the Name in
                // StudentAktenPraxisbetriebs.
                case TemplateStudiengangPraxisbetriebe _:
                    switch (propertyName)
                    {
                        case "PraxisbetriebId" when value is int:
                            intValue = (int)value;
                            stringValue = StudentAktenPraxisbetriebs
                                .Where(s => s.PraxisbetriebId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // TemplateStudiengangStandorte and TemplateStudiengangVariantenStandorte both
                // resolve StandortId in AnsprechpartnerStandorts. The latter also resolves
                // VarianteId to a variant Name.
                case TemplateStudiengangStandorte _:
                    switch (propertyName)
                    {
                        case "StandortId" when value is int:
                            intValue = (int)value;
                            stringValue = AnsprechpartnerStandorts
                                .Where(s => s.AnsprechpartnerStandortId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                case TemplateStudiengangVariantenStandorte _:
                    switch (propertyName)
                    {
                        case "StandortId" when value is int:
                            intValue = (int)value;
                            stringValue = AnsprechpartnerStandorts
                                .Where(s => s.AnsprechpartnerStandortId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "VarianteId" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For Kur, Kostenstelle and Kostentraeger share the Kostenstellens lookup, and
                // StandortId uses the AnsprechpartnerStandorts lookup.
                case Kur _:
                    switch (propertyName)
                    {
                        case "Kostenstelle" when value is int:
                            intValue = (int)value;
                            stringValue = Kostenstellens
                                .Where(s => s.Kostenstelle == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "Kostentraeger" when value is int:
                            intValue = (int)value;
                            stringValue = Kostenstellens
                                .Where(s => s.Kostenstelle == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "StandortId" when value is int:
                            intValue = (int)value;
                            stringValue = AnsprechpartnerStandorts
                                .Where(s => s.AnsprechpartnerStandortId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // In KursDokumente, TemplateStudiengangModulId is a Guid compared with IDModul in
                // Moduls, so it renders as module name and code. LehreinheitID reads LHs.
                case KursDokumente _:
                    switch (propertyName)
                    {
                        case "DokumentenTyp" when value is int:
                            intValue = (int)value;
                            stringValue = DokumentenPoolTypens
                                .Where(s => s.typId == intValue)
                                .Select(x => x.DokumentenTyp)
                                .FirstOrDefault();
                            break;
                        case "LehreinheitID" when value is int:
                            intValue = (int)value;
                            stringValue = LHs
                                .Where(s => s.LHID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        case "StudiengangVariante" when value is int:
                            intValue = (int)value;
                            stringValue = TemplateStudiengangVariantens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        case "TemplateStudiengangModulId" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(x => $"{x.ModulName} {x.ModulCode}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For KursrichtlinieLH, LHID resolves to the Bez of the matching LHs row.
                case KursrichtlinieLH _:
                    switch (propertyName)
                    {
                        case "LHID" when value is int:
                            intValue = (int)value;
                            stringValue = LHs
                                .Where(s => s.LHID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For KursrichtlinieLZ, the KursrichtlinieLH property holds a KRLHID resolved
                // through the LH navigation, and LZDetailID reads LZDetails by ID.
                case KursrichtlinieLZ _:
                    switch (propertyName)
                    {
                        case "KursrichtlinieLH" when value is int:
                            intValue = (int)value;
                            stringValue = KursrichtlinieLHs
                                .Where(s => s.KRLHID == intValue)
                                .Select(x => x.LH.Bez)
                                .FirstOrDefault();
                            break;
                        case "LZDetailID" when value is int:
                            intValue = (int)value;
                            stringValue = LZDetails
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // KursrichtlinieSem combines three formats: the dated seminar-unit label, the
                // bracketed seminar template label, and the KRLHID chain also used for StudiumLH.
                case KursrichtlinieSem _:
                    switch (propertyName)
                    {
                        case "SeminarEinheit" when value is int:
                            intValue = (int)value;
                            // This builds the same bracketed, optionally dated unit label as the
                            // StudentSeminar case, so its output also depends on the current
                            // culture.
                            stringValue = SeminarEinheits
                                .Where(s => s.SemEinheitID == intValue)
                                .Select(x => $"[{x.SemEinheitID}] {(x.DatumVon.HasValue ? $"{x.DatumVon.Value.ToShortDateString()} - " : "")}{x.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        case "SeminarTemplateID" when value is int:
                            intValue = (int)value;
                            stringValue = Seminars
                                .Where(s => s.SemID == intValue)
                                .Select(x => $"[{x.SemID}] {x.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        case "KRLHID" when value is int:
                            intValue = (int)value;
                            stringValue = KursrichtlinieLHs
                                .Where(s => s.KRLHID == intValue)
                                .Select(x => x.LH.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For BetreuerKur, BetreuerID uses the same Benutzers user lookup as
                // BetreuerStudgang.
                case BetreuerKur _:
                    switch (propertyName)
                    {
                        case "BetreuerID" when value is int:
                            intValue = (int)value;
                            stringValue = Benutzers
                                .Where(s => s.id == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For LH, LehrformID and the template key are handled as for templ_LH, and
                // templ_LHID resolves in templ_LHs.
                case LH _:
                    switch (propertyName)
                    {
                        case "LehrformID" when value is string lehrformId:
                            stringValue = Lehrforms
                                .Where(s => s.LehrformID == lehrformId)
                                .Select(x => x.Lehrform1)
                                .FirstOrDefault();
                            break;
                        case "ModulLehreinheitTemplateID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = ModulLehreinheitTemplates
                                .Where(s => s.IDModulLehreinheit == guidValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "templ_LHID" when value is int:
                            intValue = (int)value;
                            stringValue = templ_LHs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Bez)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For ModulAbschlussDokumente, StudiumModulLzId is resolved in ModulLZDetails on
                // IDModulLZDetail, and Typ is resolved in AbschlussdokumentenTypens.
                case ModulAbschlussDokumente _:
                    switch (propertyName)
                    {
                        case "Typ" when value is int:
                            intValue = (int)value;
                            stringValue = AbschlussdokumentenTypens
                                .Where(s => s.Id == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "StudiumModulLzId" when value is int:
                            intValue = (int)value;
                            stringValue = ModulLZDetails
                                .Where(s => s.IDModulLZDetail == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                case ModulAbschlusskriterium _:
                    switch (propertyName)
                    {
                        // lst_Abschlusskriteria is keyed on AbschlusskriteriumID rather than ID,
                        // and it returns Kriterium.
                        case "Kriterium" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Abschlusskriteria
                                .Where(s => s.AbschlusskriteriumID == intValue)
                                .Select(x => x.Kriterium)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // ModulDozent uses the property name SemDozId with a lower-case d, while
                // TemplateStudiengangDozent uses SemDozID. Both resolve in SeminarDozs.
                case ModulDozent _:
                    switch (propertyName)
                    {
                        case "SemDozId" when value is int:
                            intValue = (int)value;
                            stringValue = SeminarDozs
                                .Where(s => s.SemDozID == intValue)
                                .Select(x => $"{x.Vorname} {x.Nachname}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For ModulLehreinheiten, only the Guid template key is resolved.
                case ModulLehreinheiten _:
                    switch (propertyName)
                    {
                        case "ModulLehreinheitTemplateID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = ModulLehreinheitTemplates
                                .Where(s => s.IDModulLehreinheit == guidValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // ModulLZ names its properties LeistungsartID and LZFormID, but resolves them with
                // the same lookups as templ_LZ's Leistungsart and LZForm.
                case ModulLZ _:
                    switch (propertyName)
                    {
                        case "LeistungsartID" when value is int:
                            intValue = (int)value;
                            stringValue = lst_Leistungs
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Leistungsart)
                                .FirstOrDefault();
                            break;
                        case "LZFormID" when value is int:
                            intValue = (int)value;
                            stringValue = LZForms
                                .Where(s => s.ID == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For ModulLZDetail, ModulLZID reads ModulLZs on IDModulLZ, SeminarTemplateId uses
                // the bracketed seminar format, and SeminarTemplateDetailId builds a time span
                // from a SeminarDetails row.
                case ModulLZDetail _:
                    switch (propertyName)
                    {
                        case "ModulLZID" when value is int:
                            intValue = (int)value;
                            stringValue = ModulLZs
                                .Where(s => s.IDModulLZ == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "SeminarTemplateId" when value is int:
                            intValue = (int)value;
                            stringValue = Seminars
                                .Where(s => s.SemID == intValue)
                                .Select(x => $"[{x.SemID}] {x.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        case "SeminarTemplateDetailId" when value is int:
                            intValue = (int)value;
                            stringValue = SeminarDetails
                                .Where(s => s.SDID == intValue)
                                .Select(x => $"{(x.Beginn.HasValue ? $"{x.Beginn.Value.ToShortTimeString()}Uhr" : "")} - {(x.Ende.HasValue ? $"{x.Ende.Value.ToShortTimeString()}Uhr" : "")}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For ModulPruefung, Bewertungsschema maps only 1, 2 and 3 to fixed texts, so any
                // other int prints raw. ModulLzDetailId and Typ use table lookups.
                case ModulPruefung _:
                    switch (propertyName)
                    {
                        case "Bewertungsschema" when value is int intValue1 and 1:
                            stringValue = "Bewertung pro Antwort";
                            break;
                        case "Bewertungsschema" when value is int intValue1 and 2:
                            stringValue = "Bewertung pro Frage";
                            break;
                        case "Bewertungsschema" when value is int intValue1 and 3:
                            stringValue = "Fitness";
                            break;
                        // ModulLzDetailId is written with a lower-case z and d here, and only this
                        // exact spelling reaches the ModulLZDetails lookup for ModulPruefung.
                        case "ModulLzDetailId" when value is int:
                            intValue = (int)value;
                            stringValue = ModulLZDetails
                                .Where(s => s.IDModulLZDetail == intValue)
                                .Select(x => x.Bezeichnung)
                                .FirstOrDefault();
                            break;
                        case "Typ" when value is int:
                            intValue = (int)value;
                            stringValue = PruefungTyps
                                .Where(s => s.idTyp == intValue)
                                .Select(x => x.Typ)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // ModulPruefungAnhang and ModulPruefungKataloge both resolve ModulPruefungId to
                // the Name of the matching ModulPruefungs row.
                case ModulPruefungAnhang _:
                    switch (propertyName)
                    {
                        case "ModulPruefungId" when value is int:
                            intValue = (int)value;
                            stringValue = ModulPruefungs
                                .Where(s => s.ModulPruefungId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                case ModulPruefungKataloge _:
                    switch (propertyName)
                    {
                        case "ModulPruefungId" when value is int:
                            intValue = (int)value;
                            stringValue = ModulPruefungs
                                .Where(s => s.ModulPruefungId == intValue)
                                .Select(x => x.Name)
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // For ModulSeminare, ModulID uses the Guid module lookup and TemplateSeminarID
                // uses the bracketed seminar lookup.
                case ModulSeminare _:
                    switch (propertyName)
                    {
                        case "ModulID" when value is Guid:
                            guidValue = (Guid)value;
                            stringValue = Moduls
                                .Where(s => s.IDModul == guidValue)
                                .Select(s => $"{s.ModulName} {s.ModulCode}")
                                .FirstOrDefault();
                            break;
                        case "TemplateSeminarID" when value is int:
                            intValue = (int)value;
                            stringValue = Seminars
                                .Where(s => s.SemID == intValue)
                                .Select(s => $"[{s.SemID}] {s.SeminarTitel}")
                                .FirstOrDefault();
                            break;
                        default:
                            return value.ToString();
                    }

                    return stringValue;
                // Entity types not listed above have no lookups, so each non-null, non-array value
                // of theirs is printed with ToString. A new entity gets lookups only through a
                // case placed before this default.
                default:
                    return value.ToString();
            }
        }
    }
}
