/*
 * Sends a participant-type action (Aktion) to one student in one course by email, then stores a
 * copy as a forum personal message and logs the send in StudentAktionen.
 * SendStudentAktionByUniqueName resolves an action id and hands off to SendStudentAktionById. That
 * method loads the student's course, contact and department data and the action with its
 * attachments, Bausteine and variants. It then merges placeholder values, picks template, sender,
 * text, subject, BCC and recipient, and calls Notification.SendNotification, WriteForumMessage and
 * WriteStudentAktion in that order. SendTestMail runs the same selection with generated test
 * parameters but writes no forum message or log row.
 */
using lorvirex.AcademyOne.Forum.Model;
using lorvirex.AcademyOne.Models.Core.Enums;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen
{
    /// <summary>
    /// Keeps only the injected factories and repository, and each method opens and disposes its own
    /// contexts, so calls share no per-call state through the instance.
    /// </summary>
    public class TeilnehmerNotification
    {
        /// <summary>
        /// Used to create a fresh administration context inside a using block for each query or
        /// save, so no context outlives a single method.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;
        /// <summary>
        /// Supplies the Institut record, used as the last template fallback and for the
        /// organisation placeholders, and is handed to every Notification created here.
        /// </summary>
        private readonly VerwaltungRepository a1Verwaltungsrepository;
        /// <summary>
        /// Forum database factory, used only by WriteForumMessage to find or create the forum user
        /// and store the personal message.
        /// </summary>
        private readonly IDbContextFactory<A1ForumContext> a1ForumContextFactory;

        public TeilnehmerNotification(IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory, IDbContextFactory<A1ForumContext> a1ForumContextFactory, VerwaltungRepository a1Verwaltungsrepository)
        {
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
            this.a1Verwaltungsrepository = a1Verwaltungsrepository;
            this.a1ForumContextFactory = a1ForumContextFactory;
        }

        /// <summary>
        /// Looks up the action id by UniqueName and passes every other argument through unchanged
        /// to SendStudentAktionById. The stored name is lowercased before it is compared with
        /// uniqueName as given, so a match needs uniqueName in lowercase. Returns false without
        /// sending when no action matches.
        /// </summary>
        public bool SendStudentAktionByUniqueName(int studid, string kurskey, string uniqueName, string mailFrom = null, string emailTemplatePath = null, NameValueCollection tnNvc = null, Dictionary<string, string> parameter = null, string protokollValue = "", string bcc = null, string mailTo = null, List<Attachment> attachments = null)
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                // Selecting an int id with FirstOrDefault yields 0 when no row matches, which is
                // why the next test is aid > 0.
                var aid = context.Aktionens.Where(a => a.UniqueName.ToLower() == uniqueName).Select(a => a.ID).FirstOrDefault();
                if (aid > 0)
                {
                    return SendStudentAktionById(studid, kurskey, aid, mailFrom, emailTemplatePath, tnNvc, parameter, protokollValue, bcc, mailTo, attachments);
                }
                else
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// Returns true only after the mail has been handed to Notification, the forum message
        /// stored and the log row saved. Returns false when the student-course row or its email is
        /// missing, or when the action is not found, not active or not of type Teilnehmer. Any
        /// exception from any step is also caught and turned into false. The steps run in sequence
        /// with no transaction, so an exception after the send still returns false even though the
        /// mail was already passed on.
        /// </summary>
        public bool SendStudentAktionById(int studid, string kurskey, int aktionsId, string mailFrom = null, string emailTemplatePath = null, NameValueCollection tnNvc = null, Dictionary<string, string> parameter = null, string protokollValue = "", string bcc = null, string mailTo = null, List<Attachment> attachments = null)
        {
            var result = false;
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {

                    // Projects only what the send needs. Email is the private address of the
                    // person's first Kontaktdaten entry. The template file and department address
                    // come from course → Studiengang → Bereich, and STUDGANGKEY is kept for
                    // picking a variant below.
                    var studkurs = context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(a => new { a.STUDID, a.KURSKEY, Email = a.STUD.PIDNavigation.Kontaktdatens.FirstOrDefault().EmailPriv, a.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.EmailTemplateFile, BereichsMail = a.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.EMail, a.KURSKEYNavigation.STUDGANGKEY }).FirstOrDefault();

                    // The student's own address must exist even when a mailTo override is passed;
                    // otherwise nothing is sent and the method returns false.
                    if (studkurs != null && !string.IsNullOrEmpty(studkurs.Email))
                    {
                        // The eager Includes load the attachment, Baustein and variant collections
                        // that are read below. The filter requires the given id, the Teilnehmer
                        // action type and Aktiv == true.
                        var aktion = context.Aktionens.Include(x => x.AktionAnhangs).Include(s => s.AktionBausteins).Include(a => a.AktionenVariantens).ThenInclude(p => p.AktionenVariantenStudiengaenges).Where(s => s.ID == aktionsId && s.AktionsTypId == (int)AktionsTyp.Teilnehmer && s.Aktiv == true).FirstOrDefault();
                        if (aktion != null)
                        {
                            // allererst prüfen ob eine barueberschreibung esitiert.
                            var aktionTemplatePath = string.IsNullOrEmpty(emailTemplatePath) ? (studkurs.EmailTemplateFile ?? this.a1Verwaltungsrepository.Institut.EmailTemplateFile) : emailTemplatePath;
                            // A new Notification is built per call from the same repository and
                            // factory; it does the actual sending and converts the parameter
                            // dictionary.
                            var _n = new Notification(a1Verwaltungsrepository, a1VerwaltungContextFactory);
                            // Placeholders are layered as defaults, then the caller's tnNvc, then
                            // the converted parameter dictionary. NameValueCollection.Add appends
                            // to an existing key rather than replacing it, so a default "Vorname"
                            // of A plus a tnNvc "Vorname" of B makes Get return "A,B".
                            var nvc = GetDefaultPlatzhalter(studid, kurskey);
                            if (tnNvc != null)
                            {
                                nvc.Add(tnNvc);
                            }

                            if (parameter != null)
                            {
                                nvc.Add(_n.GetNameValueCollection(parameter));
                            }
                            // Sender precedence so far: the mailFrom argument, else the department
                            // email, else an empty string. A "MailFrom" Baustein further down
                            // overrides all of these.
                            var _mailFrom = string.IsNullOrEmpty(mailFrom) ? (studkurs.BereichsMail ?? "") : mailFrom;
                            // A caller-supplied list is reused, so the action's attachments are
                            // appended to the caller's own list object. Each active AktionAnhang
                            // becomes an Attachment over a MemoryStream of its bytes, named by its
                            // Name.
                            attachments = attachments ?? new List<Attachment>();
                            if (aktion.AktionAnhangs.Any(a => a.Aktiv))
                            {
                                foreach (var attach in aktion.AktionAnhangs.Where(a => a.Aktiv))
                                {
                                    attachments.Add(new Attachment(new MemoryStream(attach.Anhang), attach.Name));
                                }
                            }
                            // Template precedence ends up as: an "EMailTemplate" Baustein, else
                            // the emailTemplatePath argument, else the department's
                            // EmailTemplateFile, else the institute's. The Baustein wins even over
                            // an explicit caller path. When several Bausteine share the name, the
                            // first one found is used.
                            if (aktion.AktionBausteins.Any(a => a.Name == "EMailTemplate"))
                            {
                                aktionTemplatePath = aktion.AktionBausteins.FirstOrDefault(a => a.Name == "EMailTemplate").Wert;
                            }
                            if (aktion.AktionBausteins.Any(a => a.Name == "MailFrom"))
                            {
                                _mailFrom = aktion.AktionBausteins.FirstOrDefault(a => a.Name == "MailFrom").Wert;
                            }
                            
                            // Every Baustein, the EMailTemplate and MailFrom entries included, is
                            // also passed to SendNotification as a second collection kept apart
                            // from the placeholder values.
                            var nvcEx = new NameValueCollection();
                            // NameValues-Parameter (für die aktion)
                            if (aktion.AktionBausteins.Any())
                            {
                                foreach (var aktionParam in aktion.AktionBausteins)
                                {
                                    nvcEx.Add(aktionParam.Name, aktionParam.Wert);
                                }
                            }
                            var mailText = aktion.EMailText;
                            var emailSubject = aktion.EMailBetreff;
                            // The first variant linked to the student's Studiengang replaces both
                            // text and subject together. For example, a variant whose MailBetreff
                            // is null still replaces the action's subject with null.
                            var avar = aktion.AktionenVariantens.Where(s => s.AktionenVariantenStudiengaenges.Any(a => a.STUDGANGKEY == studkurs.STUDGANGKEY)).FirstOrDefault();

                            if (avar != null)
                            {
                                mailText = avar.MailText;
                                emailSubject = avar.MailBetreff;
                            }
                            // The action's BCC is combined with the caller's bcc. For example,
                            // "a@x" and "b@y" give "a@x;b@y", and an empty action BCC with "b@y"
                            // gives "b@y". With no caller bcc, the action's value is used as it
                            // is.
                            var _bcc = aktion.BCC;
                            if (!string.IsNullOrEmpty(bcc))
                            {
                                if (!string.IsNullOrEmpty(_bcc))
                                {
                                    _bcc += ";";
                                }
                                else
                                {
                                    _bcc = "";
                                }
                                _bcc += bcc;
                            }
                            // The recipient defaults to the student's private address; a non-empty
                            // mailTo replaces it, but only after the check above required that
                            // address to exist.
                            var _mailTo = studkurs.Email;
                            if (!string.IsNullOrEmpty(mailTo))
                            {
                                _mailTo = mailTo;
                            }
                            // The forum message receives the same raw text, subject and
                            // placeholders as the mail and performs its own replacement. Its
                            // returned id is then stored in the log row.
                            _n.SendNotification(_mailFrom, _mailTo, mailText, emailSubject, nvc, aktionTemplatePath, _bcc, attachments, nvcEx);
                            var messageId = WriteForumMessage(studid, kurskey, mailText, emailSubject, nvc);
                            // Null SendEMail or SendPushNotification flags become false. The forum
                            // message id is passed both as the push-device count and as the
                            // message id.
                            WriteStudentAktion(studid, kurskey, aktion.ID, aktion.SendEMail.GetValueOrDefault(), aktion.SendPushNotification.GetValueOrDefault(), messageId, messageId, protokollValue);
                            result = true;
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Mirrors SendStudentAktionById for previewing an action. The action may be inactive, but
        /// it must still be of the Teilnehmer type and the student must still have an email
        /// address. The recipient is always the mailTo argument, and no BCC is used, not even the
        /// action's own. No forum message or log row is written, so the only side effects are the
        /// mail and any parameter keys added to the caller's dictionary.
        /// </summary>
        public bool SendTestMail(int studid, string kurskey, int aktionsId, string mailTo, string mailFrom = null, string emailTemplatePath = null, NameValueCollection tnNvc = null, Dictionary<string, string> parameter = null)
        {
            var result = false;
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    var studkurs = context.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(a => new { a.STUDID, a.KURSKEY, Email = a.STUD.PIDNavigation.Kontaktdatens.FirstOrDefault().EmailPriv, a.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.EmailTemplateFile, BereichsMail = a.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.EMail, a.KURSKEYNavigation.STUDGANGKEY }).FirstOrDefault();

                    if (studkurs != null && !string.IsNullOrEmpty(studkurs.Email))
                    {
                        var aktion = context.Aktionens.Include(x => x.AktionAnhangs).Include(s => s.AktionBausteins).Include(a => a.AktionenVariantens).ThenInclude(p => p.AktionenVariantenStudiengaenges).Where(s => s.ID == aktionsId && s.AktionsTypId == (int)AktionsTyp.Teilnehmer).FirstOrDefault();
                        if (aktion != null)
                        {
                            // allererst prüfen ob eine barueberschreibung esitiert.
                            var aktionTemplatePath = string.IsNullOrEmpty(emailTemplatePath) ? (studkurs.EmailTemplateFile ?? this.a1Verwaltungsrepository.Institut.EmailTemplateFile) : emailTemplatePath;
                            var _n = new Notification(a1Verwaltungsrepository, a1VerwaltungContextFactory);
                            // Must run before the dictionary is converted below so that the
                            // generated test ids become placeholders; it only adds keys the caller
                            // left out.
                            parameter = CreateTestParameter(studid, kurskey, parameter);
                            var nvc = GetDefaultPlatzhalter(studid, kurskey);
                            if (tnNvc != null)
                            {
                                nvc.Add(tnNvc);
                            }
                            if (parameter != null)
                            {
                                nvc.Add(_n.GetNameValueCollection(parameter));
                            }
                            var _mailFrom = string.IsNullOrEmpty(mailFrom) ? (studkurs.BereichsMail ?? "") : mailFrom;
                            // Unlike the real send, a fresh attachment list is built here, holding
                            // only the action's active attachments.
                            var attachments = new List<Attachment>();
                            if (aktion.AktionAnhangs.Any(a => a.Aktiv))
                            {
                                foreach (var attach in aktion.AktionAnhangs.Where(a => a.Aktiv))
                                {
                                    attachments.Add(new Attachment(new MemoryStream(attach.Anhang), attach.Name));
                                }
                            }
                            if (aktion.AktionBausteins.Any(a => a.Name == "EMailTemplate"))
                            {
                                aktionTemplatePath = aktion.AktionBausteins.FirstOrDefault(a => a.Name == "EMailTemplate").Wert;
                            }
                            if (aktion.AktionBausteins.Any(a => a.Name == "MailFrom"))
                            {
                                _mailFrom = aktion.AktionBausteins.FirstOrDefault(a => a.Name == "MailFrom").Wert;
                            }
                            var nvcEx = new NameValueCollection();
                            // NameValues-Parameter (für die aktion)
                            if (aktion.AktionBausteins.Any())
                            {
                                foreach (var aktionParam in aktion.AktionBausteins)
                                {
                                    nvcEx.Add(aktionParam.Name, aktionParam.Wert);
                                }
                            }

                            var mailText = aktion.EMailText;
                            var emailSubject = aktion.EMailBetreff;
                            var avar = aktion.AktionenVariantens.Where(s => s.AktionenVariantenStudiengaenges.Any(a => a.STUDGANGKEY == studkurs.STUDGANGKEY)).FirstOrDefault();

                            if (avar != null)
                            {
                                mailText = avar.MailText;
                                emailSubject = avar.MailBetreff;
                            }


                            // The empty string passed as BCC means neither the action's BCC nor
                            // any extra address receives the test mail.
                            _n.SendNotification(_mailFrom, mailTo, mailText, emailSubject, nvc, aktionTemplatePath, "", attachments, nvcEx);
                            result = true;
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Saves one StudentAktionen row in its own context. EintragDatum uses local time.
        /// PushDevices is stored only when pushSent is true and is null otherwise. value is stored
        /// as given, defaulting to an empty string.
        /// </summary>
        private void WriteStudentAktion(int studid, string kurskey, int aktionId, bool mailSent, bool pushSent, int pushDevices, int messageId, string value = "")
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                var studaktion = new StudentAktionen()
                {
                    Studid = studid,
                    Kurskey = kurskey,
                    Aktion = aktionId,
                    EintragDatum = System.DateTime.Now,
                    EmailSent = mailSent,
                    PushDevices = pushSent ? pushDevices : default(int?),
                    MessageId = messageId,
                    PushSent = pushSent,
                    Value = value,
                };
                context.StudentAktionens.Add(studaktion);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Substitutes ##key## placeholders in text and subject, turns newlines into &lt;br&gt;,
        /// makes sure the student has a forum user for this course, and stores a personal message
        /// to that user. Each key is matched case-insensitively and used as a regular-expression
        /// pattern, and a missing value becomes "". For example, "Hallo ##vorname##" with Vorname =
        /// A becomes "Hallo A". Returns the MessageId assigned on save.
        /// </summary>
        private int WriteForumMessage(int studid, string kurskey, string mailText, string subject, NameValueCollection nameValueCollection)
        {
            if (nameValueCollection != null)
            {
                foreach (var key in nameValueCollection.Keys)
                {
                    // The case-insensitive Contains check skips the regex replacement when the key
                    // does not occur in the text.
                    if (mailText.Contains($"##{key}##", StringComparison.InvariantCultureIgnoreCase))
                    {
                        mailText = System.Text.RegularExpressions.Regex.Replace(mailText, $"##{key}##", nameValueCollection.Get((string)key) ?? "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                    if (subject.Contains($"##{key}##", StringComparison.InvariantCultureIgnoreCase))
                    {
                        subject = System.Text.RegularExpressions.Regex.Replace(subject, $"##{key}##", nameValueCollection.Get((string)key) ?? "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                }
            }
            if (!string.IsNullOrEmpty(mailText))
            {
                // Only "\n" is replaced, so a "\r\n" pair becomes "\r<br>".
                mailText = mailText.Replace("\n", "<br>");
            }
            using (var forumContext = a1ForumContextFactory.CreateDbContext())
            {
                // A forum user is identified by the pair of student id and course key, so the same
                // student gets a separate forum user per course.
                var forumUser = forumContext.ForumUsers.FirstOrDefault(x => x.Studid == studid && x.Kurskey == kurskey);
                if (forumUser == null)
                {
                    // ist noch nicht vorhanden!!!
                    using (var context = a1VerwaltungContextFactory.CreateDbContext())
                    {
                        // Reads name and private email from the administration database to fill a
                        // new forum user. UserName is Vorname, a space and Nachname, and a missing
                        // email is stored as an empty string.
                        var student = context.Students.Where(s => s.STUDID == studid).Select(s => new { s.PIDNavigation.Vorname, s.PIDNavigation.Nachname, s.PIDNavigation.Kontaktdatens.FirstOrDefault().EmailPriv }).FirstOrDefault();
                        forumUser = new ForumUsers()
                        {
                            ActivationCode = string.Empty,
                            AvatarFileName = string.Empty,
                            Disabled = false,
                            Email = student.EmailPriv ?? string.Empty,
                            Kurskey = kurskey,
                            Password = string.Empty,
                            PostsCount = 0,
                            RegistrationDate = DateTime.Now,
                            Signature = string.Empty,
                            Studid = studid,
                            UserName = student.Vorname + " " + student.Nachname,
                        };
                        forumContext.ForumUsers.Add(forumUser);
                        // Saved right away so the key generated on insert is present in
                        // forumUser.UserId before it is used as ToUserId below.
                        forumContext.SaveChanges();
                    }

                }
                var forumMessage = new ForumPersonalMessages()
                {
                    Body = mailText,
                    CreationDate = System.DateTime.Now,
                    FromUserId = 1,
                    Kurskey = kurskey,
                    Studid = studid,
                    ToUserId = forumUser.UserId,
                    Subject = subject,
                    New = true
                };
                forumContext.ForumPersonalMessages.Add(forumMessage);
                forumContext.SaveChanges();
                // MessageId is read after SaveChanges, which fills in the key generated by the
                // insert.
                return forumMessage.MessageId;
            }
        }

        /// <summary>
        /// Builds the standard placeholder collection from the student-course row plus institute
        /// data from the repository. It returns an empty collection when no row matches. Several
        /// keys share a source: "Anrede" and "AnredeVornameName" hold the same value, and
        /// "InitialPasswort" and "Passwort OC" both hold the initial password. The key
        /// "BereichEmaiL" keeps its mixed case, but lookups in a NameValueCollection ignore case.
        /// </summary>
        private NameValueCollection GetDefaultPlatzhalter(int studid, string kurskey, Dictionary<string, string> parameter = null)
        {
            var nvc = new NameValueCollection();
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                var dpl = context.StudentKurs.Where(a => a.STUDID == studid && a.KURSKEY == kurskey).Include(s => s.STUD.PIDNavigation.AnredeNavigation).Include(s => s.STUD.PIDNavigation.TitelNavigation).Select(s => new {
                    Bereich = s
                    .KURSKEYNavigation
                    .STUDGANGKEYNavigation
                    .Bereich, // studiengang bereich
                    InformelleAnredeVorname = s.STUD.PIDNavigation.InformelleAnredeVorname,
                    InformelleAnredeNachname = s.STUD.PIDNavigation.InformelleAnredeNachname,
                    InformelleAnredeVorUndNachname = s.STUD.PIDNavigation.InformelleAnredeVorUndNachname,
                    InformelleAnredeDuVorUndNachname = s.STUD.PIDNavigation.InformellerVorUndNachname,
                    InformellerVorUndNachname = s.STUD.PIDNavigation.InformellerVorUndNachname,
                    InformellerTitelVorUndNachname = s.STUD.PIDNavigation.InformellerTitelVorUndNachname,
                    FormelleAnrede = s.STUD.PIDNavigation.FormelleAnrede,
                    AnredeVornameName = s.STUD.PIDNavigation.AnredeVornameName,
                    AnredeHalloVorname = s.STUD.PIDNavigation.AnredeHalloVorname,
                    Benutzername = s.STUD.Benutzername,
                    Vorname = s.STUD.PIDNavigation.Vorname,
                    Nachname = s.STUD.PIDNavigation.Nachname,
                    BetreuungszeitraumEnde = s.BetreuungEnde,
                    BetreuungszeitraumStart = s.BetreuungBeginn,
                    InitialPasswort = s.STUD.PasswortInitial,
                    BereichKurzTitel = s.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.KurzTitel,
                    Studiengang = s.KURSKEYNavigation.STUDGANGKEYNavigation.Studiengang,
                    BereichEmail = s.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.EMail,
                    BereichTitel = s.KURSKEYNavigation.STUDGANGKEYNavigation.BereichNavigation.Bereich,
                })
                .FirstOrDefault();
                if (dpl != null)
                {
                    nvc.Add("Anrede", dpl.AnredeVornameName);
                    nvc.Add("InformelleAnrede", dpl.InformelleAnredeNachname);
                    // "InformelleAnredeDu" takes the Vorname form and "InformelleAnrede" the
                    // Nachname form.
                    nvc.Add("InformelleAnredeDu", dpl.InformelleAnredeVorname);
                    nvc.Add("InformelleAnredeVorname", dpl.InformelleAnredeVorname);
                    nvc.Add("InformelleAnredeNachname", dpl.InformelleAnredeNachname);
                    nvc.Add("InformelleAnredeVorUndNachname", dpl.InformelleAnredeVorUndNachname);
                    nvc.Add("InformelleAnredeDuVorUndNachname", dpl.InformelleAnredeDuVorUndNachname);
                    nvc.Add("InformellerVorUndNachname", dpl.InformellerVorUndNachname);
                    nvc.Add("InformellerTitelVorUndNachname", dpl.InformellerTitelVorUndNachname);
                    nvc.Add("FormelleAnrede", dpl.FormelleAnrede);
                    nvc.Add("AnredeVornameName", dpl.AnredeVornameName);
                    nvc.Add("AnredeHalloVorname", dpl.AnredeHalloVorname);
                    // A missing date becomes DateTime's default value formatted as a short date in
                    // the current culture, not an empty string.
                    nvc.Add("BetreuungszeitraumEnde", dpl.BetreuungszeitraumEnde.GetValueOrDefault().ToShortDateString());
                    nvc.Add("BetreuungszeitraumStart", dpl.BetreuungszeitraumStart.GetValueOrDefault().ToShortDateString());
                    nvc.Add("Benutzername", dpl.Benutzername);
                    nvc.Add("InitialPasswort", dpl.InitialPasswort);
                    nvc.Add("Passwort OC", dpl.InitialPasswort);
                    nvc.Add("BereichKurzTitel", dpl.BereichKurzTitel);
                    nvc.Add("OrganisationTitel", a1Verwaltungsrepository.Institut.InstitutTitel);
                    nvc.Add("Organisation", a1Verwaltungsrepository.Institut.Institut1);
                    nvc.Add("Studiengang", dpl.Studiengang);
                    nvc.Add("BereichEmaiL", dpl.BereichEmail);
                    nvc.Add("Vorname", dpl.Vorname);
                    nvc.Add("Nachname", dpl.Nachname);
                    nvc.Add("BereichTitel", dpl.BereichTitel);
                    // Only for an institute whose lowercased short name equals this value, an
                    // "Akademie" placeholder is added for Bereich 1, 2 or 3. Any other or null
                    // Bereich adds no "Akademie" key.
                    if (a1Verwaltungsrepository.Institut.InstKurz.ToLower() == "dorbedex")
                    {
                        if (dpl.Bereich.GetValueOrDefault() == 1)
                        {
                            nvc.Add("Akademie", "Beispiel-Gastgewerbeschule");
                        }
                        if (dpl.Bereich.GetValueOrDefault() == 2)
                        {
                            nvc.Add("Akademie", "Beispiel-Sportschule");
                        }
                        if (dpl.Bereich.GetValueOrDefault() == 3)
                        {
                            nvc.Add("Akademie", "Beispiel-Fachschule");
                        }
                    }
                }
            }
            return nvc;
        }

        /// <summary>
        /// Fills test values only for keys the caller left out and never overwrites one. A null
        /// dictionary is replaced by a new one, and a given dictionary is modified in place and
        /// also returned. Ids found in the student's module, seminar, learning-goal module and
        /// education-partner rows are added; a key is skipped when the lookup finds nothing
        /// (Guid.Empty or 0). studid and kurskey are always present afterwards.
        /// </summary>
        private Dictionary<string, string> CreateTestParameter(int studid, string kurskey, Dictionary<string, string> parameter)
        {
            if (parameter == null)
            {
                parameter = new Dictionary<string, string>();
            }
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                if (!parameter.ContainsKey("modulid"))
                {
                    var modulid = context.TeilnehmerModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).OrderBy(s => new System.Guid()).Select(s => s.ModulID).FirstOrDefault();
                    // Guid.Empty is what FirstOrDefault yields for a Guid column when the student
                    // has no module row in this course.
                    if (modulid != System.Guid.Empty)
                    {
                        parameter.Add("modulid", modulid.ToString());
                    }
                }

                // Runs only when neither seminar key is present. The first seminar unit that has
                // details supplies both ids. Without one, only the first SeminarEinheit id of the
                // student's seminars is added, and only when it is above 0.
                if (!parameter.ContainsKey("seminareinheitdetailid") && !parameter.ContainsKey("seminareinheitid"))
                {
                    var seminar = context.StudentSeminars.Where(s => s.STUDID == studid && s.KURSKEY == kurskey && s.SeminarEinheitNavigation.SeminarEinheitDetails.Any()).SelectMany(s => s.SeminarEinheitNavigation.SeminarEinheitDetails.Select(a => new { a.SEDID, a.SEID })).FirstOrDefault();
                    if (seminar != null)
                    {
                        parameter.Add("seminareinheitid", seminar.SEID.ToString());
                        parameter.Add("seminareinheitdetailid", seminar.SEDID.ToString());
                    } else
                    {
                        var seid = context.StudentSeminars.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).Select(s => s.SeminarEinheit).FirstOrDefault();
                        if (seid > 0)
                        {
                            parameter.Add("seminareinheitid", seid.ToString());
                        }
                    }
                }

                if (!parameter.ContainsKey("modullzdeteailid"))
                {
                    var modulLzDetailId = context.StudiumLZModules.Where(s => s.STUDID == studid && s.KURSKEY == kurskey).OrderBy(s => new System.Guid()).Select(s => s.ModulLZDetailID).FirstOrDefault();
                    if (modulLzDetailId > 0)
                    {
                        parameter.Add("modullzdeteailid", modulLzDetailId.ToString());
                    }
                }

                if (!parameter.ContainsKey("studid"))
                {
                    parameter.Add("studid", studid.ToString());
                }
                if (!parameter.ContainsKey("kurskey"))
                {
                    parameter.Add("kurskey", kurskey.ToString());
                }
                if (!parameter.ContainsKey("bpid"))
                {
                    // An int BPID defaults to 0 when no partner row exists, so the key is added
                    // only for a real id.
                    var bpid = context.BildungspartnerStudentKurs.Where(a => a.STUDID == studid && a.KURSKEY == kurskey).Select(a => a.BPID).FirstOrDefault();
                    if (bpid > 0)
                    {
                        parameter.Add("bpid", bpid.ToString());
                    }
                }
            }
            return parameter;
        }
    }
}
