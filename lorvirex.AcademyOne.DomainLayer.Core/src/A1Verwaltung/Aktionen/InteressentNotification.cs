/*
 * Sends the e-mail of a stored action (Aktion) to a prospect and records that it was sent. Callers
 * pick the action by unique name or by id. The by-id path loads the prospect's address and the
 * action with its attachments and Bausteine, builds placeholder values from the prospect record,
 * and resolves sender, recipient and template. It then hands everything to
 * Notification.SendNotification and afterwards writes an InteressentAktion row. SendTestMail runs
 * the same steps for a given address and writes nothing. Each method opens and disposes its own
 * context from the factory, so no tracked entities are shared between steps.
 */
using HashidsNet;
using lorvirex.AcademyOne.Interessent.Model;
using lorvirex.AcademyOne.Models.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Collections.Specialized;
using System.Net.Mail;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen
{
    public class InteressentNotification
    {
        /// <summary>
        /// Every method, including the helpers, creates a short-lived context from this factory
        /// instead of holding one.
        /// </summary>
        private readonly IDbContextFactory<A1InteressentContext> a1InteressentContextFactory;
        /// <summary>
        /// Passed unchanged to every Notification created here; this class uses it for nothing
        /// else.
        /// </summary>
        private readonly VerwaltungRepository a1Verwaltungsrepository;
        /// <summary>
        /// Stays null unless the second constructor receives an instance; then
        /// GetDefaultPlatzhalter adds no AbmeldeLinkId placeholder.
        /// </summary>
        private readonly Hashids hashIds;

        /// <summary>
        /// A call with only two arguments binds to this overload, because C# prefers the candidate
        /// that needs no default arguments, so hashIds stays null.
        /// </summary>
        public InteressentNotification(IDbContextFactory<A1InteressentContext> a1InteressentContextFactory, VerwaltungRepository a1Verwaltungsrepository)
        {
            this.a1InteressentContextFactory = a1InteressentContextFactory;
            this.a1Verwaltungsrepository = a1Verwaltungsrepository;
        }

        public InteressentNotification(IDbContextFactory<A1InteressentContext> a1InteressentContextFactory, VerwaltungRepository a1Verwaltungsrepository, Hashids? hashids = null) {
            this.a1InteressentContextFactory = a1InteressentContextFactory;
            this.a1Verwaltungsrepository = a1Verwaltungsrepository;
            this.hashIds = hashids;
        }
        /// <summary>
        /// Returns false when no action has this Name; otherwise the result of
        /// SendInteressentAktionById. If several actions share the name, the first one returned by
        /// the query is used.
        /// </summary>
        public bool SendInteressentAktionByUniqueName(int intId, string uniqueName, string? mailFrom = null, string? mailTo = null, string? emailTemplatePath = null, NameValueCollection? intNvc = null)
        {
            using (A1InteressentContext context = this.a1InteressentContextFactory.CreateDbContext())
            {
                var aktion = context.Aktion.FirstOrDefault(i => i.Name == uniqueName);
                if (aktion != null)
                {
                    // The lookup context is still open here, while the delegated call opens its
                    // own contexts.
                    return this.SendInteressentAktionById(intId, aktion.AktionId, mailFrom, mailTo, emailTemplatePath, intNvc);
                }
                else { return false; }
            }
        }
        /// <summary>
        /// Returns true only if the prospect and the action exist, a recipient address is
        /// available, and both sending and logging finish without an exception. Any exception
        /// inside the block also yields false.
        /// </summary>
        public bool SendInteressentAktionById(int intId, int aktionsId, string? mailFrom = null, string? mailTo = null, string? emailTemplatePath = null, NameValueCollection? intNvc = null)
        {
            var retval = false;
            try {
                using (A1InteressentContext context = this.a1InteressentContextFactory.CreateDbContext()) {
                    // Only INTID and Email are projected; the full prospect record is loaded again
                    // in GetDefaultPlatzhalter.
                    var interessent = context.interessent.Include(a => a.intDet).Where(s => s.INTID == intId).Select(a => new { a.INTID, a.Email }).FirstOrDefault();
                    if (interessent != null)
                    {
                        // A prospect without a stored e-mail is still served when the caller
                        // supplies mailTo.
                        if (!string.IsNullOrEmpty(interessent.Email) || !string.IsNullOrEmpty(mailTo))
                        {
                            var aktion = context.Aktion.Where(s => s.AktionId == aktionsId).Include(s => s.AktionAnhaenge).Include(s => s.AktionBausteine).FirstOrDefault();
                            if (aktion != null)
                            {
                                // Runs against its own context. If the prospect is not found
                                // there, the collection is empty.
                                var defaultPlatzhalter = this.GetDefaultPlatzhalter(interessent.INTID);
                                if (intNvc != null) { 
                                    // NameValueCollection.Add appends rather than replaces, so a
                                    // caller key that matches a default key holds both values for
                                    // that key.
                                    defaultPlatzhalter.Add(intNvc);
                                }
                                var not = new Notification(a1Verwaltungsrepository, null);
   
                                // Precedence for the sender is the mailFrom argument, then the
                                // MailFrom Baustein, else "". For example, if mailFrom is null and
                                // the action has a MailFrom Baustein, its Wert becomes the sender.
                                string mailF = !string.IsNullOrEmpty(mailFrom) ? mailFrom : "";
                                // The recipient is the caller's mailTo when it is non-empty,
                                // otherwise the prospect's stored Email.
                                string mailT = !string.IsNullOrEmpty(mailTo) ? mailTo : interessent.Email;
                                var att = new List<Attachment>();

                                //Prüfe Anhänge 
                                if (aktion.AktionAnhaenge.Any(a => a.Aktiv))
                                {
                                    foreach (var n in aktion.AktionAnhaenge.Where(a => a.Aktiv))
                                    {
                                        // Only active attachments are added, each as an in-memory
                                        // stream over the stored bytes, with the stored Name as
                                        // the file name.
                                        att.Add(new Attachment(new MemoryStream(n.Anhang), n.Name));
                                    }
                                }

                                //Prüfe EMailTemplate Baustein
                                //wird nur registriert, falls mailTemplate nicht unter Aufruf übergeben wird 
                                if (string.IsNullOrEmpty(emailTemplatePath))
                                {
                                    // The Any check guarantees that the following FirstOrDefault
                                    // finds an element, so reading Wert there cannot hit null.
                                    if (aktion.AktionBausteine.Any(a => a.Name == "EMailTemplate"))
                                    {
                                        emailTemplatePath = aktion.AktionBausteine.FirstOrDefault(a => a.Name == "EMailTemplate").Wert;
                                    }
                                }

                                //Prüfe MailFrom Baustein
                                //wird nur registriert, falls mailFrom nicht unter Aufruf übergeben wird 
                                if (string.IsNullOrEmpty(mailF))
                                {
                                    // As with the template, an explicit mailFrom argument always
                                    // wins over this Baustein.
                                    if (aktion.AktionBausteine.Any(a => a.Name == "MailFrom"))
                                    {
                                        mailF = aktion.AktionBausteine.FirstOrDefault(a => a.Name == "MailFrom"
                                        ).Wert;
                                    }
                                }
                                // Every Baustein is passed on, including the EMailTemplate and
                                // MailFrom entries already read above.
                                var bausteine = new NameValueCollection();
                                if (aktion.AktionBausteine.Any()) { 
                                    foreach(var b in aktion.AktionBausteine)
                                    {
                                        bausteine.Add(b.Name, b.Wert);
                                    }
                                }

                                //Trage Interessenten und Aktion in die InteressentAktion ein
                                not.SendNotification(mailF, mailT, aktion.EMailText, aktion.EMailBetreff, defaultPlatzhalter, emailTemplatePath, "" ,att, bausteine);
                                // Runs only after SendNotification has returned. If logging
                                // throws, the method returns false even though the mail was handed
                                // off.
                                this.WriteInteressentAktion(interessent.INTID, aktion.AktionId);
                                retval = true;
                            }
                        }
                    }
                }
            }
            catch { 
                // Reached on any exception from lookup, sending or logging.
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Diese Methode sendet eine Testmail, schreibt aber keinen Eintrag in die InteressentAktion
        /// </summary>
        public bool SendTestMail (int intId, int aktionsId, string mailTo, string? mailFrom = null, string? emailTemplatePath = null)
        {
            // Stays null, so the merge below adds nothing and only the default placeholders reach
            // the mail.
            NameValueCollection? intNvc = null;
            var retval = false;
            try
            {
                using (A1InteressentContext context = this.a1InteressentContextFactory.CreateDbContext())
                {
                    // The entities are only read for the mail, so change tracking is switched off
                    // for this context.
                    context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                    var interessent = context.interessent.Include(a => a.intDet).Where(s => s.INTID == intId).Select(a => new { a.INTID, a.Email }).FirstOrDefault();
                    if (interessent != null)
                    {
                        if (!string.IsNullOrEmpty(interessent.Email) || !string.IsNullOrEmpty(mailTo))
                        {
                            // AsSplitQuery loads the two collections in separate SQL queries
                            // instead of one joined result.
                            var aktion = context.Aktion.Where(s => s.AktionId == aktionsId).Include(s => s.AktionAnhaenge).Include(s => s.AktionBausteine).AsSplitQuery().FirstOrDefault();
                            if (aktion != null)
                            {
                                var defaultPlatzhalter = this.GetDefaultPlatzhalter(interessent.INTID);
                                if (intNvc != null)
                                {
                                    defaultPlatzhalter.Add(intNvc);
                                }
                                var not = new Notification(a1Verwaltungsrepository, null);

                                string mailF = !string.IsNullOrEmpty(mailFrom) ? mailFrom : "";
                                // Unlike the by-id path, the stored Email is never used as a
                                // fallback recipient.
                                string mailT = mailTo;
                                var att = new List<Attachment>();

                                //Prüfe Anhänge 
                                if (aktion.AktionAnhaenge.Any(a => a.Aktiv))
                                {
                                    foreach (var n in aktion.AktionAnhaenge.Where(a => a.Aktiv))
                                    {
                                        att.Add(new Attachment(new MemoryStream(n.Anhang), n.Name));
                                    }
                                }

                                //Prüfe EMailTemplate Baustein
                                //wird nur registriert, falls mailTemplate nicht unter Aufruf übergeben wird 
                                if (string.IsNullOrEmpty(emailTemplatePath))
                                {
                                    if (aktion.AktionBausteine.Any(a => a.Name == "EMailTemplate"))
                                    {
                                        emailTemplatePath = aktion.AktionBausteine.FirstOrDefault(a => a.Name == "EMailTemplate").Wert;
                                    }
                                }

                                //Prüfe MailFrom Baustein
                                //wird nur registriert, falls mailFrom nicht unter Aufruf übergeben wird 
                                if (string.IsNullOrEmpty(mailF))
                                {
                                    if (aktion.AktionBausteine.Any(a => a.Name == "MailFrom"))
                                    {
                                        mailF = aktion.AktionBausteine.FirstOrDefault(a => a.Name == "MailFrom"
                                        ).Wert;
                                    }
                                }
                                var bausteine = new NameValueCollection();
                                if (aktion.AktionBausteine.Any())
                                {
                                    foreach (var b in aktion.AktionBausteine)
                                    {
                                        bausteine.Add(b.Name, b.Wert);
                                    }
                                }
   
                                // No WriteInteressentAktion follows, so test sends leave no
                                // InteressentAktion record.
                                not.SendNotification(mailF, mailT, aktion.EMailText, aktion.EMailBetreff, defaultPlatzhalter, emailTemplatePath, "", att, bausteine);
                                retval = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                retval = false;
            }
            return retval;
        }
        /// <summary>
        /// Uses a fresh context, so the insert commits on its own through SaveChanges, independent
        /// of the contexts used for reading.
        /// </summary>
        private void WriteInteressentAktion(int intId, int aktionId)
        {
            using (A1InteressentContext context = this.a1InteressentContextFactory.CreateDbContext())
            {
                var InteressentAktion = new InteressentAktion {
                    INTID = intId,
                    AktionId = aktionId,
                    EintragDatum = DateTime.Now,
                    EMailSent = true
                };
                context.InteressentAktion.Add(InteressentAktion);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Builds the key/value pairs that SendNotification receives as placeholders for the mail
        /// text and template.
        /// </summary>
        private NameValueCollection GetDefaultPlatzhalter(int intId)
        {
            var replacements = new NameValueCollection();
            using (A1InteressentContext context = this.a1InteressentContextFactory.CreateDbContext())
            {
                // intDet and each entry's STUDGANG are loaded eagerly because IntDetListe below
                // reads Studiengang1 through them.
                var interessent = context.interessent.Include(a => a.intDet).ThenInclude(a => a.STUDGANG).Where(a => a.INTID == intId).FirstOrDefault();
                // For an unknown id the empty collection is returned, and the mail is sent without
                // these values.
                if (interessent != null) {
                    replacements.Add("IntID", interessent.INTID.ToString());
                    replacements.Add("InformelleAnrede", interessent.InformelleAnredeVorUndNachname);
                    replacements.Add("InformelleAnredeVorname", interessent.InformelleAnredeVorname);
                    replacements.Add("InformelleAnredeNachname", interessent.InformelleAnredeNachname);
                    replacements.Add("InformelleAnredeVorUndNachname", interessent.InformelleAnredeVorUndNachname);
                    replacements.Add("InformellerVorUndNachname", interessent.InformellerVorUndNachname);
                    replacements.Add("FormelleAnrede", interessent.FormelleAnrede);
                    // Nullable fields are mapped to "" so that the key is always present.
                    replacements.Add("Anrede", interessent.Anrede ?? "");
                    replacements.Add("Vorname", interessent.Vorname ?? "");
                    replacements.Add("Nachname", interessent.Nachname ?? "");
                    replacements.Add("Firma", interessent.Firma ?? "");
                    replacements.Add("PLZ", interessent.Plz ?? "");
                    replacements.Add("Ort", interessent.Ort ?? "");
                    replacements.Add("Email", interessent.Email ?? "");
                    replacements.Add("Telefon", interessent.Tel ?? "");
                    // Study programmes are joined with an HTML line break. For example, two
                    // entries "A" and "B" give "A<br/>B"; with no entries the value is "".
                    replacements.Add("IntDetListe", interessent.intDet.Any() ? string.Join("<br/>", interessent.intDet.Select(a => a.STUDGANG.Studiengang1)) : "");
                    // The encoded INTID is added as AbmeldeLinkId only when a Hashids instance was
                    // injected.
                    if(this.hashIds != null)
                    {
                        replacements.Add("AbmeldeLinkId", hashIds.Encode(interessent.INTID));
                    }
                }
                return replacements;
            }
        }

    }
}
