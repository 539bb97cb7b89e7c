/*
 * Sends templated action emails to education partners or to their contacts, and records each send.
 * The by-name entry points resolve an action's ID and delegate to the by-ID methods. The by-ID
 * methods load the recipient with their department's sender address and template, and check that
 * the action is active and of the partner type. They then merge default placeholders with the
 * caller's extras and pass everything to Notification.SendNotification before writing a sent
 * record. Every step opens its own short-lived context from the factory. GetVertriebsMail stands
 * apart as a pure mapping from platform, area, faculty and course key to a sales mailbox.
 */
using Microsoft.EntityFrameworkCore;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Verwaltung;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen
{

    public class BildungspartnerNotification
    {
        /// <summary>
        /// Creates a fresh context for each operation, so no tracked entities are shared between
        /// lookup, placeholder building and the sent-record write.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        /// <summary>
        /// Supplies the institute-wide fallback template and short code, and is handed on to each
        /// Notification instance.
        /// </summary>
        private readonly lorvirex.AcademyOne.Models.Core.Repositories.VerwaltungRepository a1Verwaltungsrepository;

        public BildungspartnerNotification(IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory, lorvirex.AcademyOne.Models.Core.Repositories.VerwaltungRepository a1Verwaltungsrepository)
        {
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
            this.a1Verwaltungsrepository = a1Verwaltungsrepository;
        }

        public bool SendBildungspartnerAktionByUniqueName(int bpId, string uniqueName, string? mailFrom = null, string? mailTo = null, string? emailTemplatePath = null,
                                                            System.Collections.Specialized.NameValueCollection? bpNvc = null, Dictionary<string, string?>? parameter = null, string? bcc = null)
        {
            using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
            {
                // FirstOrDefault yields 0 when no action matches, which the check below treats as
                // not found. The stored name is lowercased and compared with uniqueName exactly as
                // passed. This lookup sits outside any try block, so a database error here
                // propagates instead of returning false.
                int aktionsId = (from a in db.Aktionens where a.UniqueName.ToLower() == uniqueName select a.ID).FirstOrDefault();
                if (aktionsId > 0)
                {
                    return SendBildungspartnerAktionById(bpId, aktionsId, mailFrom, mailTo, emailTemplatePath, bpNvc, parameter, bcc);
                }
                else
                {
                    return false;
                }
            }
        }

        public bool SendBildungspartnerAktionById(int bpId, int aktionsId, string? mailFrom = null, string? mailTo = null, string? emailTemplatePath = null,
                                                    System.Collections.Specialized.NameValueCollection? bpNvc = null, Dictionary<string, string?>? parameter = null, string? bcc = null)
        {
            bool retVal = false;

            try
            {
                using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
                {
                    // When mailTo is given it replaces the partner's own address inside the
                    // projection, so the emptiness check below applies to the override. The
                    // department's template and sender address come along in the same query.
                    var bp = (from a in db.Bildungspartners.Include(a => a.Fachbereich) where a.BPID == bpId
                              select new { BPID = a.BPID, Email = mailTo ?? a.Email, EmailTemplateFile = a.Fachbereich.EmailTemplateFile, BereichsMail = a.Fachbereich.EMail }).FirstOrDefault();

                    if (bp != null && !string.IsNullOrEmpty(bp.Email))
                    {
                        // The action must match the ID, be of the partner action type and be
                        // active. Otherwise nothing is sent and the method returns false.
                        lorvirex.AcademyOne.Models.Core.Verwaltung.Aktionen? akt = (from s in db.Aktionens where s.ID == aktionsId && s.AktionsTypId == (int)AktionsTyp.Bildungspartner && s.Aktiv == true select s).FirstOrDefault();
                        if (akt != null)
                        {
                            // Template precedence is the explicit path, then the department
                            // template, then the institute template. For example, with
                            // emailTemplatePath empty and a null department template, the
                            // institute's EmailTemplateFile is used.
                            string template = string.IsNullOrEmpty(emailTemplatePath) ? bp.EmailTemplateFile ?? a1Verwaltungsrepository.Institut.EmailTemplateFile : emailTemplatePath;
                            Notification notification = new Notification(a1Verwaltungsrepository, a1VerwaltungContextFactory);
                            // Caller collections are merged after the defaults.
                            // NameValueCollection.Add appends rather than replaces on a duplicate
                            // key. For example, a default Vorname of "Anna" plus a caller Vorname
                            // of "Ben" reads back as "Anna,Ben".
                            var platzhalter = GetDefaultPlatzhalter(bpId);
                            if (bpNvc != null)
                            {
                                platzhalter.Add(bpNvc);
                            }
                            if (parameter != null)
                            {
                                platzhalter.Add(notification.GetNameValueCollection(parameter));
                            }

                            // Without an explicit sender, the department's address is used, or an
                            // empty string if the department has none.
                            string from = string.IsNullOrEmpty(mailFrom) ? from = bp.BereichsMail ?? "" : mailFrom;
                            // An explicit bcc overrides the action's stored BCC; otherwise the
                            // action's BCC is sent along.
                            notification.SendNotification(from, bp.Email, akt.EMailText, akt.EMailBetreff, platzhalter, template, bcc ?? akt.BCC, null, null);

                            // The sent record is written only after SendNotification returns. If
                            // the write throws, the catch below still reports false, although the
                            // send call has already completed.
                            WriteBildungspartnerAktion(bpId, akt.ID);
                            retVal = true;
                        }
                    }
                }
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }


        /// <summary>
        /// The first argument, named bpId, is passed on as the contact ID for the by-ID method.
        /// There is no mailTo or bcc parameter on this path.
        /// </summary>
        public bool SendBildungspartnerKontaktAktionByUniqueName(int bpId, string uniqueName, string? mailFrom = null, string? emailTemplatePath = null,
                                            System.Collections.Specialized.NameValueCollection? bpNvc = null, Dictionary<string, string?>? parameter = null)
        {
            using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
            {
                int aktionsId = (from a in db.Aktionens where a.UniqueName.ToLower() == uniqueName select a.ID).FirstOrDefault();
                if (aktionsId > 0)
                {
                    return SendBildungspartnerKontaktAktionById(bpId, aktionsId, mailFrom, emailTemplatePath, bpNvc, parameter);
                }
                else
                {
                    return false;
                }
            }
        }

        public bool SendBildungspartnerKontaktAktionById(int bpKontaktId, int aktionsId, string? mailFrom = null, string? emailTemplatePath = null,
                            System.Collections.Specialized.NameValueCollection? bpNvc = null, Dictionary<string, string?>? parameter = null)
        {
            bool retVal = false;

            try
            {
                using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
                {
                    // The contact's partner and that partner's department are loaded together. The
                    // partner ID is kept because the sent record is filed under the partner, not
                    // the contact.
                    var bp = (from a in db.BildungspartnerKontaktes.Include(a => a.BP.Fachbereich)
                              where a.IdBpContact == bpKontaktId
                              select new { bpKontaktId = a.IdBpContact, BPID = a.BPID, Email = a.Email, EmailTemplateFile = a.BP.Fachbereich.EmailTemplateFile, BereichsMail = a.BP.Fachbereich.EMail }).FirstOrDefault();

                    if (bp != null && !string.IsNullOrEmpty(bp.Email))
                    {
                        // The same active partner-type action check applies as for partners
                        // themselves.
                        lorvirex.AcademyOne.Models.Core.Verwaltung.Aktionen? akt = (from s in db.Aktionens where s.ID == aktionsId && s.AktionsTypId == (int)AktionsTyp.Bildungspartner && s.Aktiv == true select s).FirstOrDefault();
                        if (akt != null)
                        {
                            string template = string.IsNullOrEmpty(emailTemplatePath) ? bp.EmailTemplateFile ?? a1Verwaltungsrepository.Institut.EmailTemplateFile : emailTemplatePath;
                            Notification notification = new Notification(a1Verwaltungsrepository, a1VerwaltungContextFactory);
                            var platzhalter = GetDefaultPlatzhalterBPKontakt(bpKontaktId);
                            if (bpNvc != null)
                            {
                                platzhalter.Add(bpNvc);
                            }
                            if (parameter != null)
                            {
                                platzhalter.Add(notification.GetNameValueCollection(parameter));
                            }

                            string from = string.IsNullOrEmpty(mailFrom) ? from = bp.BereichsMail ?? "" : mailFrom;
                            // Unlike the partner variant, only the action's stored BCC is used,
                            // because no bcc argument exists here.
                            notification.SendNotification(from, bp.Email, akt.EMailText, akt.EMailBetreff, platzhalter, template, akt.BCC, null, null);

                            // The record uses the contact's partner ID, so sends to contacts and
                            // to partners land in the same history.
                            WriteBildungspartnerAktion(bp.BPID, akt.ID);
                            retVal = true;
                        }
                    }
                }
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Each call adds one row stamped with local time and EMailSent set to true. Nothing checks
        /// for an earlier row, so repeated sends add repeated rows.
        /// </summary>
        private void WriteBildungspartnerAktion(int bpId, int aktionId)
        {
            using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
            {
                BildungspartnerAktionen bpa = new BildungspartnerAktionen()
                {
                    BPID = bpId,
                    AktionId = aktionId,
                    Eintragsdatum = DateTime.Now,
                    EMailSent = true
                };

                db.BildungspartnerAktionens.Add(bpa);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// The returned collection is never null. An unknown bpId yields an empty collection, so
        /// the mail goes out with only caller-supplied placeholders.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection GetDefaultPlatzhalter(int bpId)
        {
            System.Collections.Specialized.NameValueCollection platzhalter = new System.Collections.Specialized.NameValueCollection();

            using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
            {
                // The includes load the address's person together with its salutation and title
                // navigations in one query.
                var bp = (from a in db.Bildungspartners.Include(a => a.Adress).ThenInclude(a => a.PIDNavigation).ThenInclude(a => a.AnredeNavigation)
                                                       .Include(a => a.Adress).ThenInclude(a => a.PIDNavigation).ThenInclude(a => a.TitelNavigation)
                          where a.BPID == bpId
                          select a).FirstOrDefault();

                if (bp != null)
                {
                    //Adresse ist vorhanden
                    if (bp.Adress != null && bp.Adress.PIDNavigation != null)
                    {
                        platzhalter.Add("Anrede", bp.Adress.PIDNavigation.FormelleAnrede);
                        platzhalter.Add("Vorname", bp.Adress.PIDNavigation.Vorname);
                        platzhalter.Add("Nachname", bp.Adress.PIDNavigation.Nachname);
                        platzhalter.Add("InFormelleAnrede", bp.Adress.PIDNavigation.InformelleAnredeNachname);
                        platzhalter.Add("InFormelleAnredeDu", bp.Adress.PIDNavigation.InformelleAnredeVorname);
                        platzhalter.Add("InFormelleAnredeVorUndNachname", bp.Adress.PIDNavigation.InformelleAnredeVorUndNachname);
                        platzhalter.Add("InFormellerVorUndNachname", bp.Adress.PIDNavigation.InformellerVorUndNachname);
                        platzhalter.Add("InFormellerTitelVorUndNachname", bp.Adress.PIDNavigation.InformellerTitelVorUndNachname);
                        platzhalter.Add("VollerName", bp.Adress.PIDNavigation.AnredeVornameName);
                    }

                    // A missing double-opt-in key becomes an empty string rather than a null
                    // value.
                    platzhalter.Add("DOIKey", bp.DoubleOptInKey?.ToString() ?? "");
                    platzhalter.Add("Benutzername", bp.Benutzername);
                    platzhalter.Add("UserPasswort", bp.UserPassword);
                    platzhalter.Add("InitialPasswort", bp.Passwort);
                    platzhalter.Add("Firmenzusatz", bp.Firmenzusatz);
                    platzhalter.Add("Firma", bp.Firma);

                    #region individueller Felder

                    // The institute short code is compared case-insensitively through ToLower. The
                    // Akademie key is added only for that institute.
                    if (a1Verwaltungsrepository.Institut.InstKurz.ToLower() == "dgbb")
                    {
                        // A null department ID counts as 0, so no Akademie value is added. The IDs
                        // 1, 2 and 3 are mutually exclusive, so at most one value is added.
                        if (bp.FachbereichID.GetValueOrDefault() == 1)
                        {
                            platzhalter.Add("Akademie", "Musterschule Gastgewerbe");
                        }
                        if (bp.FachbereichID.GetValueOrDefault() == 2)
                        {
                            platzhalter.Add("Akademie", "Musterschule Bewegung");
                        }
                        if (bp.FachbereichID.GetValueOrDefault() == 3)
                        {
                            platzhalter.Add("Akademie", "Musterschule Nord");
                        }
                    }
                    #endregion
                }
            }

            return platzhalter;
        }
        /// <summary>
        /// This mirrors the partner defaults but reads name fields from the contact itself. It has
        /// no informal first-name or title keys, and it has no company name key. Both password keys
        /// take the same contact property.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection GetDefaultPlatzhalterBPKontakt(int bpKontaktId)
        {
            System.Collections.Specialized.NameValueCollection platzhalter = new System.Collections.Specialized.NameValueCollection();

            using (A1VerwaltungContext db = a1VerwaltungContextFactory.CreateDbContext())
            {
                var bpkontakt = (from a in db.BildungspartnerKontaktes.Include(a => a.BP) where a.IdBpContact == bpKontaktId select a).FirstOrDefault();

                if (bpkontakt != null)
                {
                    platzhalter.Add("Vorname", bpkontakt.Vorname);
                    platzhalter.Add("Nachname", bpkontakt.Name);
                    platzhalter.Add("Anrede", bpkontakt.FormelleAnrede);
                    platzhalter.Add("InFormelleAnrede", bpkontakt.InformelleAnredeNachname);
                    platzhalter.Add("InFormelleAnredeVorUndNachname", bpkontakt.InformelleAnredeVorUndNachname);
                    platzhalter.Add("InFormellerVorUndNachname", bpkontakt.InformellerVorUndNachname);
                    platzhalter.Add("VollerName", bpkontakt.AnredeVornameName);
                    platzhalter.Add("Benutzername", bpkontakt.Benutzername);
                    platzhalter.Add("UserPasswort", bpkontakt.Passwort);
                    platzhalter.Add("InitialPasswort", bpkontakt.Passwort);
                    // The company suffix comes from the contact's partner, which the query
                    // includes for this purpose.
                    platzhalter.Add("Firmenzusatz", bpkontakt.BP.Firmenzusatz);

                    #region individuelle Felder

                    // The same institute-specific Akademie rule as for partners applies, keyed on
                    // the partner's department ID.
                    if (a1Verwaltungsrepository.Institut.InstKurz.ToLower() == "dgbb")
                    {
                        if (bpkontakt.BP.FachbereichID.GetValueOrDefault() == 1)
                        {
                            platzhalter.Add("Akademie", "Musterschule Gastgewerbe");
                        }
                        if (bpkontakt.BP.FachbereichID.GetValueOrDefault() == 2)
                        {
                            platzhalter.Add("Akademie", "Musterschule Bewegung");
                        }
                        if (bpkontakt.BP.FachbereichID.GetValueOrDefault() == 3)
                        {
                            platzhalter.Add("Akademie", "Musterschule Nord");
                        }
                    }
                    #endregion
                }
            }

            return platzhalter;
        }

        /// <summary>
        /// The method returns null for any platform other than 1 and for any unmapped combination.
        /// Null IDs count as 0, so a null bereichId also yields null.
        /// </summary>
        public string? GetVertriebsMail(int plattformId, int? bereichId, int? fakultaetId, string? STUDGANGKEY = null)
        {
            string? retVal;

            if (plattformId == 1)
            {
                if (bereichId.GetValueOrDefault() == 1)
                {
                    retVal = ("sport@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 2)
                {
                    retVal = ("tourismus@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 3)
                {
                    retVal = ("fitness@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 7)
                {
                    retVal = ("gesundheit@university-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 8)
                {
                    retVal = ("kommunikation@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 9 && fakultaetId.GetValueOrDefault() == 1)
                {
                    retVal = ("sport@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 9 && fakultaetId.GetValueOrDefault() == 2)
                {
                    retVal = ("tourismus@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 9 && fakultaetId.GetValueOrDefault() == 3 && (STUDGANGKEY == "BAMG" || STUDGANGKEY == "MPSG19" || STUDGANGKEY == "GÖ"))
                {
                    retVal = ("gesundheit@university-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 9 && fakultaetId.GetValueOrDefault() == 3)
                {
                    retVal = ("fitness@sales-a.example");
                }
                else if (bereichId.GetValueOrDefault() == 9 && fakultaetId.GetValueOrDefault() == 4)
                {
                    retVal = ("kommunikation@sales-a.example");
                }
                else
                {
                    retVal = null;
                }
            }
            else
            {
                retVal = null;
            }

            return retVal;
        }

    }
}
