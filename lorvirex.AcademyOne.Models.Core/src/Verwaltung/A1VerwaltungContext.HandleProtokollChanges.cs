/*
 * Writes audit-log rows for a batch of entity changes, once for the Studiengang templates and once
 * for Kurse. Each change's entity is matched by its runtime type to an owning key, a readable
 * description and a ProtokollArt. Some types have no key column, so the key is looked up through
 * navigation properties in the database. Changes whose key stays blank are skipped. The rest get
 * old and new values from CreateProtokollFromEntityChange and are added to the matching Protokoll
 * set, then persisted with a further SaveChangesAsync.
 */
using lorvirex.AcademyOne.Models.Core.Enums;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class A1VerwaltungContext : DbContext
    {
        /// <summary>
        /// Builds TemplateStudiengangProtokoll rows for the given changes, stamping each with the
        /// given Sachbearbeiter. It then saves them in one call.
        /// </summary>
        private async Task HandleProtokollChangesForStudiengaenge(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            // Tuple equality compares every element, so two changes that yield identical tuples,
            // including the same DateTime.Now value, are stored only once.
            var eintraege = new HashSet<(string schluessel, DateTime datum, ProtokollArt art, string sachbearbeiter, string alterWert, string neuerWert)>();
            // The switch picks the first matching arm, so each entity type gets one key and
            // description. For example, a TemplateStudiengangDokumente with Titel "Plan" and DokId
            // 7 becomes "Dokument: Plan (7)" under its own STUDGANGKEY. Arms for Kataloge,
            // Verlaufsplan, LZDetail, LZDetailErsatz, Achievement, LZInhalt and
            // Varianten-Standorte run a synchronous query per change to reach the key through
            // their parent chain. If no row matches, FirstOrDefault gives null. Any type not
            // listed falls to the last arm with an empty key and ProtokollArt.None.
            changes.ForEach(change =>
            {
                (string schluessel, string beschreibung, ProtokollArt art) = change.EntryAfterSave.Entity switch
                {
                    TemplateStudiengang stg => (stg.STUDGANGKEY, $"Studiengang: {stg.STUDGANGKEY}", ProtokollArt.Stammdaten),
                    TemplateStudiengangBildungspartnerAnsprechpartner p => (p.STUDGANGKEY, $"Ansprechpartner (Bildungspartner): {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "AnsprechpartnerId", p.AnsprechpartnerId)} ({p.TSBAID})", ProtokollArt.Stammdaten),
                    TemplateStudiengangDokumente d => (d.STUDGANGKEY, $"Dokument: {d.Titel} ({d.DokId})", ProtokollArt.Stammdaten),
                    TemplateStudiengangDozent di => (di.Studgangkey, $"Dozent: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "SemDozID", di.SemDozID)} ({di.TemplateStudiengangDozentID})", ProtokollArt.Stammdaten),
                    BetreuerStudgang dil => (dil.Studiengang, $"Betreuer: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "BetreuerID", dil.BetreuerID)} ({dil.ID})", ProtokollArt.Stammdaten),
                    TemplateStudiengangModule dilM => (dilM.STUDGANGKEY, $"Modul: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "ModulID", dilM.ModulID)} ({dilM.StudiengangModul})", ProtokollArt.Stammdaten),
                    TemplateStudiengangPruefung pr => (pr.STUDGANGKEY, $"Prüfung: {pr.Name} ({pr.TemplateStudgangPruefungId})", ProtokollArt.Stammdaten),
                    TemplateStudiengangPruefungKataloge prk => (this.TemplateStudiengangPruefungKataloges.Where(s => s.TemplateStudgangPruefungKatalogeId == prk.TemplateStudgangPruefungKatalogeId).Select(x => x.TemplateStudgangPruefung.STUDGANGKEY).FirstOrDefault(), $"Prüfungskatalog: {prk.KatalogName} ({prk.TemplateStudgangPruefungKatalogeId})", ProtokollArt.Stammdaten),
                    TemplateStudiengangVarianten va => (va.STUDGANGKEY, $"Variante: {va.Name} ({va.Id})", ProtokollArt.Stammdaten),
                    TemplateStudiengangVariantenVerlaufsplan vaV => (this.TemplateStudiengangVariantenVerlaufsplans.Where(s => s.VerlaufsplanId == vaV.VerlaufsplanId).Select(x => x.Varianten.STUDGANGKEY).FirstOrDefault(), $"Verlaufsplan: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "VariantenId", vaV.VariantenId)} ({vaV.VariantenId})", ProtokollArt.Stammdaten),
                    TemplateStudiengangVoraussetzungen vaVo => (vaVo.STUDGANGKEY, $"Voraussetzung: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "VoraussetzungId", vaVo.VoraussetzungId)} ({vaVo.TemplateStudiengangVoraussetzungId})", ProtokollArt.Stammdaten),
                    templ_LH vaVoL => (vaVoL.STUDGANGKEY, $"Lehrheft: {vaVoL.Bez} ({vaVoL.ID})", ProtokollArt.Stammdaten),
                    templ_LZ vaVoLz => (vaVoLz.STUDGANGKEY, $"Lernziel: {vaVoLz.Bezeichnung} ({vaVoLz.ID})", ProtokollArt.Stammdaten),
                    templ_LZDetail vaVoLzd => (this.templ_LZDetails.Where(s => s.ID == vaVoLzd.ID).Select(x => x.templ_LZ.STUDGANGKEY).FirstOrDefault(), $"Lernzieldetail: {vaVoLzd.Bez} ({vaVoLzd.ID})", ProtokollArt.Stammdaten),
                    templ_LZDetailErsatz vaVoLzde => (this.templ_LZDetailErsatzs.Where(s => s.ID == vaVoLzde.ID).Select(x => x.templ_LZD.templ_LZ.STUDGANGKEY).FirstOrDefault(), $"Lernzieldetail (Ersatz): {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "templ_LZDID", vaVoLzde.templ_LZDID)} ({vaVoLzde.ID})", ProtokollArt.Stammdaten),
                    templ_LZDetail_Achievement vaVoLzda => (this.templ_LZDetail_Achievements.Where(s => s.IDTemplateLZDetailBase == vaVoLzda.IDTemplateLZDetailBase).Select(x => x.IDTemplateLZDetailBaseNavigation.templ_LZ.STUDGANGKEY).FirstOrDefault(), $"Achievement: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "IDTemplateLZDetailBase", vaVoLzda.IDTemplateLZDetailBase)} ({vaVoLzda.IDTemplateLZDetailBase})", ProtokollArt.Stammdaten),
                    templ_LZInhalt vaVoLzdai => (this.templ_LZInhalts.Where(s => s.ID == vaVoLzdai.ID).Select(x => x.templ_LZDetail.templ_LZ.STUDGANGKEY).FirstOrDefault(), $"Lernziel (Inhalt): {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "templ_LZDetailID", vaVoLzdai.templ_LZDetailID)} ({vaVoLzdai.ID})", ProtokollArt.Stammdaten),
                    templ_SeminarStudgang vaVoLzdaiS => (vaVoLzdaiS.STUDGANGKEY, $"Veranstaltung: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "Seminar", vaVoLzdaiS.Seminar)} ({vaVoLzdaiS.ID})", ProtokollArt.Stammdaten),
                    TemplatePruefungskriterium vaVoLzdaiSP => (vaVoLzdaiSP.STUDGANGKEY, $"Prüfungskriterium: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "Kriterium", vaVoLzdaiSP.Kriterium)} ({vaVoLzdaiSP.ID})", ProtokollArt.Stammdaten),
                    Anmeldung_Seminar vaVoLzdaiSPa => (vaVoLzdaiSPa.STUDGANGKEY, $"Kursstart: {vaVoLzdaiSPa.Datum_Von:dd.MM.yyyy} ({vaVoLzdaiSPa.ID})", ProtokollArt.Stammdaten),
                    TemplateStudiengangPraxisbetriebe vaVoLzdaiSPaP => (vaVoLzdaiSPaP.STUDGANGKEY, $"Praxisbetrieb: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "PraxisbetriebId", vaVoLzdaiSPaP.PraxisbetriebId)} ({vaVoLzdaiSPaP.TemplateStudiengangPraxisbetriebeId})", ProtokollArt.Stammdaten),
                    TemplateStudiengangStandorte vaVoLzdaiSPaPs => (vaVoLzdaiSPaPs.STUDGANGKEY, $"Standort: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "StandortId", vaVoLzdaiSPaPs.StandortId)} ({vaVoLzdaiSPaPs.TemplateStudiengangStandortId})", ProtokollArt.Stammdaten),
                    TemplateStudiengangVariantenStandorte vaVV => (this.TemplateStudiengangVariantenStandortes.Where(s => s.TemplateStudiengangVariantenStandortId == vaVV.TemplateStudiengangVariantenStandortId).Select(x => x.Variante.STUDGANGKEY).FirstOrDefault(), $"Standort-Variante: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "StandortId", vaVV.StandortId)} ({vaVV.TemplateStudiengangVariantenStandortId})", ProtokollArt.Stammdaten),
                    _ => (string.Empty, string.Empty, ProtokollArt.None),
                };
                // A null, empty or whitespace key means the type was not mapped or the lookup
                // found no parent row. No log row is written for such a change.
                if (!string.IsNullOrWhiteSpace(schluessel))
                {
                    // The description is handed over so the returned old and new values can name
                    // what changed. The pair is stored unchanged as AlterWert and NeuerWert.
                    var (changeOldValue, changeNewValue) = this.CreateProtokollFromEntityChange(change, beschreibung);
                    // DateTime.Now is local time and is read per change, so rows from one call may
                    // carry slightly different timestamps.
                    eintraege.Add((schluessel, DateTime.Now, art, sachbearbeiter, changeOldValue, changeNewValue));
                }
            });

            // Returning here skips the extra SaveChangesAsync round trip when no change produced a
            // log entry.
            if (eintraege.Count == 0) { return; }

            // HashSet enumeration order is not defined, so the rows need not be added in the order
            // of the changes.
            foreach ((string schluessel, DateTime datum, ProtokollArt art, string bearbeiter, string alterWert, string neuerWert) in eintraege)
            {
                this.TemplateStudiengangProtokolls.Add(new TemplateStudiengangProtokoll()
                {
                    STUDGANGKEY = schluessel,
                    Datum = datum,
                    Art = art,
                    Sachbearbeiter = bearbeiter,
                    AlterWert = alterWert,
                    NeuerWert = neuerWert
                });
            }
            // Saves the added log rows together with any other pending changes this context is
            // tracking at that moment.
            await this.SaveChangesAsync();
        }

        /// <summary>
        /// Mirrors the Studiengang handler for Kurs-related entities and writes KursProtokoll rows
        /// keyed by KURSKEY.
        /// </summary>
        private async Task HandleProtokollChangesForKurse(List<SaveWithProtokollChanges> changes, string sachbearbeiter)
        {
            // The element order differs from the Studiengang set, but deduplication works the same
            // way: only fully identical tuples collapse.
            var eintraege = new HashSet<(DateTime datum, ProtokollArt art, string schluessel, string sachbearbeiter, string alterWert, string neuerWert)>();
            // Most arms read KURSKEY straight from the entity. BetreuerKur uses its Kurs column
            // instead.
            changes.ForEach(change =>
            {
                (string schluessel, string beschreibung, ProtokollArt art) = change.EntryAfterSave.Entity switch
                {
                    Kur k => (k.KURSKEY, $"Kurs: {k.KURSKEY}", ProtokollArt.Stammdaten),
                    KursDokumente d => (d.KURSKEY, $"Dokument: {d.Titel} ({d.KursDokId})", ProtokollArt.Stammdaten),
                    KursrichtlinieLH kl => (kl.KURSKEY, $"Kurslehrheft: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "LHID", kl.LHID)} ({kl.KRLHID})", ProtokollArt.Stammdaten),
                    KursrichtlinieLZ kl => (kl.KURSKEY, $"Lernziel: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "LZDetailID", kl.LZDetailID)} ({kl.KRLZID})", ProtokollArt.Stammdaten),
                    KursrichtlinieSem kl => (kl.KURSKEY, $"Veranstaltung: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "SeminarTemplateID", kl.SeminarTemplateID)} ({kl.KRSEMID})", ProtokollArt.Stammdaten),
                    BetreuerKur kl => (kl.Kurs, $"Betreuer: {this.GetNameFromPropertyByEntity(change.EntryAfterSave.Entity, "BetreuerID", kl.BetreuerID)} ({kl.ID})", ProtokollArt.Stammdaten),
                    LH l => (this.KursrichtlinieLHs.Where(s => s.LHID == l.LHID).Select(x => x.KURSKEY).FirstOrDefault(), $"Lehrheft: {l.Bez} ({l.LHID})", ProtokollArt.Stammdaten),
                    _ => (string.Empty, string.Empty, ProtokollArt.None),
                };
                // Skips unmapped types and Lehrhefte that no Kursrichtlinie references, because
                // their key is empty or null.
                if (!string.IsNullOrWhiteSpace(schluessel))
                {
                    var (changeOldValue, changeNewValue) = this.CreateProtokollFromEntityChange(change, beschreibung);
                    // The timestamp is taken here, per change, just as in the Studiengang handler.
                    eintraege.Add((DateTime.Now, art, schluessel, sachbearbeiter, changeOldValue, changeNewValue));
                }
            });

            // With no entries there is nothing to add, so no second save is made.
            if (eintraege.Count == 0) { return; }

            foreach ((DateTime datum, ProtokollArt art, string schluessel, string bearbeiter, string alterWert, string neuerWert) in eintraege)
            {
                // Each set entry becomes one KursProtokoll row. Duplicate changes already
                // collapsed in the set are not written twice.
                this.KursProtokolls.Add(new KursProtokoll()
                {
                    KURSKEY = schluessel,
                    Datum = datum,
                    Art = art,
                    Sachbearbeiter = bearbeiter,
                    AlterWert = alterWert,
                    NeuerWert = neuerWert
                });
            }
            // Persists the KursProtokoll rows along with whatever else the context is tracking as
            // changed.
            await this.SaveChangesAsync();
        }
    }
}
