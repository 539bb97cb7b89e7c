/*
 * Builds HTML notification e-mails from a template file and sends them by SMTP or into a pickup
 * directory. GetNameValueCollection reads record ids from a string dictionary and queries a fresh
 * database context for each record group, returning HTML-encoded values keyed by placeholder name.
 * SendNotification turns the plain body into HTML and loads the template. It inserts body and
 * subject, then replaces ##Key## tokens from a caller-supplied placeholder collection and from
 * that name/value collection. SendMail then delivers the result. The repository's Institut
 * settings supply the default template location and the SMTP or pickup configuration for every
 * call.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Veranstaltung;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Text.RegularExpressions;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Aktionen
{
    /// <summary>
    /// Stateless between calls apart from the two injected dependencies, so one instance can serve
    /// many notifications; each lookup method opens its own context from the factory instead of
    /// sharing one.
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Only its Institut settings are read here: SVRootFolder, CRMRootFolder and
        /// EmailTemplateFile for the default template path, and SMTPServer, UseMSPickUp and
        /// MSPickUpDirectory for delivery.
        /// </summary>
        private readonly VerwaltungRepository a1Verwaltungsrepository;
        /// <summary>
        /// Each placeholder lookup calls CreateDbContext, so the queries in one
        /// GetNameValueCollection call run on separate context instances.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        /// <summary>
        /// Both dependencies are stored as given; nothing is queried until a public method is
        /// called.
        /// </summary>
        public Notification(VerwaltungRepository a1Verwaltungsrepository, IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory)
        {
            this.a1Verwaltungsrepository = a1Verwaltungsrepository;
            this.a1VerwaltungContextFactory = a1VerwaltungContextFactory;
        }

        /// <summary>
        /// Inserted verbatim into the HTML directly after the PreviewText placeholder value; no
        /// other substitution uses it.
        /// </summary>
        private const string PREVIEW_PLATZHALTER = @"&#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847; &#8199;&#847;
                                                    &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; 
                                                    &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; 
                                                    &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; 
                                                    &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; 
                                                    &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy; &shy;
                                                    &nbsp;";
        /// <summary>
        /// Assembles one message and hands it to SendMail. Order matters: body and subject are put
        /// into the template before the ##Key## passes run, so tokens written inside the body or
        /// subject are resolved too. If the template file yields an empty string, nothing is sent
        /// and no error is raised.
        /// </summary>
        public void SendNotification(string mailFrom, string mailto, string emailBody, string emailSubject, NameValueCollection nameValueCollection, string emailTemplatePath, string BCC = "", List<Attachment> attachments = null, NameValueCollection placeholder = null)
        {
            var subject = emailSubject ?? string.Empty;
            var body = emailBody ?? string.Empty;

            // Newlines become <br>, then any <br> right after an opening or closing list tag or
            // list item is removed. For example "<ul>\n<li>A</li>\n</ul>" becomes
            // "<ul><br><li>A</li><br></ul>", and the passes below reduce it to
            // "<ul><li>A</li></ul>".
            if (!string.IsNullOrEmpty(body))
            {
                body = body.Replace("\n", "<br>");
                // The [\s]* allows whitespace between the tag and the <br>. This also covers the
                // "\r" left over from a "\r\n" line ending, since only "\n" was replaced.
                body = Regex.Replace(body, "<ul>[\\s]*<br>", "<ul>", RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "</ul>[\\s]*<br>", "</ul>", RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "<ol>[\\s]*<br>", "<ol>", RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "</ol>[\\s]*<br>", "</ol>", RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "</li>[\\s]*<br>", "</li>", RegexOptions.IgnoreCase);
                body = Regex.Replace(body, "<li>[\\s]*<br>", "<li>", RegexOptions.IgnoreCase);
            }
            // A blank emailTemplatePath falls back to the Institut's folders and file name, with a
            // backslash appended to SVRootFolder. Path.Combine drops the earlier parts if a later
            // part is rooted.
            var emailtemplatefilename = string.IsNullOrWhiteSpace(emailTemplatePath) ? Path.Combine(string.Format("{0}{1}", a1Verwaltungsrepository.Institut.SVRootFolder, @"\"), a1Verwaltungsrepository.Institut.CRMRootFolder, a1Verwaltungsrepository.Institut.EmailTemplateFile) : emailTemplatePath;
            if (emailtemplatefilename != null)
            {
                // Rewrites one fixed network-share prefix in the path to a local drive path; any
                // other path passes through unchanged.
                emailtemplatefilename = emailtemplatefilename.Replace(@"\\fileserver.example\", @"E:\");
            }

            var emailText = "";
            try
            {
                // Reads the whole file and decodes it as UTF-8. FileShare.Read lets other readers
                // keep the template open meanwhile.
                using (var fileStream = new FileStream(emailtemplatefilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {

                    var mybufferin = new byte[fileStream.Length];
                    fileStream.Read(mybufferin, 0, (int)fileStream.Length);
                    fileStream.Close();
                    emailText = Encoding.UTF8.GetString(mybufferin);
                }
            }
            catch
            {
                // On any exception the identical read is attempted once more; if it fails again,
                // the exception propagates to the caller and no mail is sent.
                using (var fileStream = new FileStream(emailtemplatefilename, FileMode.Open, FileAccess.Read,
                    FileShare.Read))
                {

                    var mybufferin = new byte[fileStream.Length];
                    fileStream.Read(mybufferin, 0, (int)fileStream.Length);
                    fileStream.Close();
                    emailText = Encoding.UTF8.GetString(mybufferin);
                }
            }


            if (!string.IsNullOrEmpty(emailText))
            {
                // <+Placeholder+> receives the converted HTML body and <+HeadLine+> the raw
                // subject. Because this happens first, ##Key## tokens inside the headline are
                // later filled with the HTML-encoded values, while the subject line receives
                // decoded ones.
                emailText = emailText.Replace("<+Placeholder+>", body);
                emailText = emailText.Replace("<+HeadLine+>", subject);
                // In this regular (non-verbatim) C# literal the pattern is a backslash followed by
                // "o", and every such pair is removed from the template text.
                emailText = emailText.Replace("\\o", "");

                // Keys are used as regular-expression patterns between "##" and matched
                // case-insensitively. Values are passed as replacement patterns, so a "$" sequence
                // in a value is interpreted by Regex.Replace.
                if (placeholder != null)
                {
                    foreach (string item in placeholder.Keys)
                    {
                        // For the PreviewText key the value is followed by PREVIEW_PLATZHALTER; a
                        // null value leaves just the constant.
                        if (item == "PreviewText")
                        {
                            emailText = Regex.Replace(emailText, "##" + item + "##",
                              placeholder.Get(item.ToString()) + PREVIEW_PLATZHALTER, RegexOptions.IgnoreCase);
                        }
                        else
                        {
                            // A key present with a null value clears its token, because null is
                            // replaced by "".
                            emailText = Regex.Replace(emailText, "##" + item + "##",
                           placeholder.Get(item.ToString()) ?? "", RegexOptions.IgnoreCase);
                        }

                    }

                    // The indexer returns null when the key is absent, so an unfilled
                    // ##InteressentAbmeldeLink## token is removed instead of appearing literally
                    // in the mail.
                    if (placeholder["InteressentAbmeldeLink"] == null) emailText = Regex.Replace(emailText, "##InteressentAbmeldeLink##", "", RegexOptions.IgnoreCase);
                }

                if (nameValueCollection != null)
                {
                    // These values normally come from GetNameValueCollection and are already
                    // HTML-encoded, so they go into the HTML unchanged. The Contains check skips
                    // the regex pass for keys with no token.
                    foreach (var item in nameValueCollection.Keys)
                    {
                        if (emailText.Contains($"##{item}##", StringComparison.InvariantCultureIgnoreCase))
                        {
                            emailText = Regex.Replace(emailText, $"##{item}##",
                                nameValueCollection.Get(item.ToString()) ?? "", RegexOptions.IgnoreCase);
                        }
                        // The subject is plain text, so the same value is HTML-decoded before it
                        // goes into the subject. For example, a name encoded as "M&#252;ller" for
                        // the body reads "Müller" in the subject.
                        if (subject.Contains($"##{item}##", StringComparison.InvariantCultureIgnoreCase))
                        {
                            subject = Regex.Replace(subject, $"##{item}##",
                                WebUtility.HtmlDecode(nameValueCollection.Get(item.ToString()) ?? ""), RegexOptions.IgnoreCase);
                        }


                    }
                }


                // Receives the subject after substitution, so ##Key## tokens in the subject are
                // resolved by then.
                SendMail(mailFrom, mailto, subject, emailText, BCC, attachments);

            }


        }


        /// <summary>
        /// Does nothing when mailTo is null or whitespace. MailAddress throws for a null, empty or
        /// malformed mailFrom, so a bad sender fails before any SMTP work.
        /// </summary>
        private void SendMail(string mailFrom, string mailTo, string emailSubject, string emailBody, string BCC = "", List<Attachment> attachments = null)
        {
            if (!string.IsNullOrWhiteSpace(mailTo))
            {

                var institut = this.a1Verwaltungsrepository.Institut;
                var systemMail = new MailMessage
                {
                    BodyEncoding = Encoding.UTF8,
                    IsBodyHtml = true,
                    BodyTransferEncoding = TransferEncoding.Base64,
                    From = new MailAddress(mailFrom),

                };
                // SMTPServer is passed as the host; with UseMSPickUp set, the message is written
                // as a file into MSPickUpDirectory instead of being sent over the network.
                var emailsmtp = new SmtpClient(a1Verwaltungsrepository.Institut.SMTPServer);
                // GetValueOrDefault treats a null setting as false, so direct SMTP delivery is the
                // default.
                if (a1Verwaltungsrepository.Institut.UseMSPickUp.GetValueOrDefault())
                {
                    emailsmtp.PickupDirectoryLocation = a1Verwaltungsrepository.Institut.MSPickUpDirectory;
                    emailsmtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                }

                // MailMessage.Subject rejects carriage return and line feed characters with an
                // ArgumentException, so Environment.NewLine is stripped first; a null subject
                // becomes "".
                systemMail.Subject = (emailSubject ?? "").Replace(Environment.NewLine, "").Trim();
                systemMail.Body = emailBody;
                // MailAddressCollection.Add accepts a comma-separated list, so several recipients
                // can be passed in one string.
                systemMail.To.Add(mailTo);
                if (!string.IsNullOrEmpty(BCC))
                {
                    // Semicolons separate BCC addresses, and empty pieces are dropped. For example
                    // "a@x;b@x;" adds two BCC recipients. A value without ";" is added as one
                    // string.
                    if (BCC.Contains(";"))
                    {
                        foreach (var item in BCC.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            systemMail.Bcc.Add(item);
                        }
                    }
                    else
                    {
                        systemMail.Bcc.Add(BCC);
                    }

                }
                // Attachments are added by reference, so the caller's Attachment objects become
                // part of this message.
                if (attachments != null && attachments.Any())
                {
                    foreach (var item in attachments)
                    {
                        systemMail.Attachments.Add(item);
                    }
                }

                // Runs synchronously; SMTP or pickup-directory errors propagate to the caller of
                // SendNotification.
                emailsmtp.Send(systemMail);

            }

        }


        /// <summary>
        /// Maps lower-case dictionary keys to lookups. Missing keys leave their variable null, and
        /// values that fail int.TryParse are skipped without error. Each lookup adds its own group
        /// of placeholders, and the key names of the groups differ, so no value is merged with
        /// another. An empty dictionary yields an empty collection.
        /// </summary>
        public NameValueCollection GetNameValueCollection(Dictionary<string, string> parameter)
        {
            var nameValueCollection = new NameValueCollection();

            parameter.TryGetValue("modulid", out var modulIdNVC);
            parameter.TryGetValue("seminareinheitid", out var seminareinheitidNVC);
            parameter.TryGetValue("seminareinheitdetailid", out var seminareinheitdetailNVC);
            parameter.TryGetValue("kurskey", out var kurskeyNVC);
            parameter.TryGetValue("studid", out var studIdNVC);
            parameter.TryGetValue("bpid", out var bpIdNVC);
            // The key string is looked up exactly as written, including its spelling.
            parameter.TryGetValue("modullzdeteailid", out var modullzDetailIdNVC);

            int? seminareinheitdetailid = null;
            int? seminareinheitid = null;

            if (seminareinheitdetailNVC != null && int.TryParse(seminareinheitdetailNVC, out var seminareinheitIdDetailParsed))
            {
                seminareinheitdetailid = seminareinheitIdDetailParsed;
            }

            if (seminareinheitidNVC != null && int.TryParse(seminareinheitidNVC, out var seminareinheitIdParsed))
            {
                seminareinheitid = seminareinheitIdParsed;
            }

            // Participant placeholders need both kurskey and a numeric studid. For example
            // {"studid":"42","kurskey":"K1"} adds them, but {"studid":"x","kurskey":"K1"} adds
            // nothing.
            if (kurskeyNVC != null && studIdNVC != null && int.TryParse(studIdNVC, out var studIdParsed))
            {
                nameValueCollection.Add(GetTeilnehmerPlatzhalter(studIdParsed, kurskeyNVC));
            }

            if (bpIdNVC != null && int.TryParse(bpIdNVC, out var bpIdParsed))
            {
                nameValueCollection.Add(GetBildungspartnerPlatzhalter(bpIdParsed));
            }

            // Either id is enough. If both are given, the detail query is used, and
            // SeminarEinheitID is still added from seminareinheitid.
            if (seminareinheitid.HasValue || seminareinheitdetailid.HasValue)
            {
                nameValueCollection.Add(GetSeminarEinheitPlatzhalter(seminareinheitid, seminareinheitdetailid));
            }
            // The module id stays a string and is compared against IDModul.ToString() in the
            // query, so a value like "007" does not match id 7.
            if (!string.IsNullOrEmpty(modulIdNVC))
            {
                nameValueCollection.Add(GetModulPlatzhalter(modulIdNVC));
            }

            if (modullzDetailIdNVC != null && int.TryParse(modullzDetailIdNVC, out var modullzdetailId))
            {
                nameValueCollection.Add(GetModulLzDetailPlatzhalter(modullzdetailId));
            }


            return nameValueCollection;
        }

        /// <summary>
        /// Adds the same encoded module name under both "Modul" and "ModulName"; an unknown id
        /// yields an empty collection.
        /// </summary>
        private NameValueCollection GetModulPlatzhalter(string modulId)
        {
            var nvc = new NameValueCollection();

            var modul = this.a1VerwaltungContextFactory.CreateDbContext().Moduls.Where(s => s.IDModul.ToString() == modulId).Select(s => new { s.ModulName }).FirstOrDefault();

            if (modul != null)
            {
                nvc.Add("Modul", WebUtility.HtmlEncode(modul.ModulName));
                nvc.Add("ModulName", WebUtility.HtmlEncode(modul.ModulName));
            }

            return nvc;
        }

        /// <summary>
        /// Adds only "ModulDetailLZ", HTML-encoded, when a ModulLZDetail row with that id exists.
        /// </summary>
        private NameValueCollection GetModulLzDetailPlatzhalter(int modullzdetailId)
        {
            var nvc = new NameValueCollection();

            var modullzDetail = this.a1VerwaltungContextFactory.CreateDbContext().ModulLZDetails.Where(s => s.IDModulLZDetail == modullzdetailId).Select(s => new { s.Bezeichnung }).FirstOrDefault();

            if (modullzDetail != null)
            {
                nvc.Add("ModulDetailLZ", WebUtility.HtmlEncode(modullzDetail.Bezeichnung));
            }

            return nvc;
        }
        /// <summary>
        /// Generiert den NameValueCollection für alle Seminar-Platzhalter.
        /// </summary>
        /// <param name="seminarEinheitId"></param>
        /// <param name="seminarEinheitDetailId"></param>
        /// <returns></returns>
        private NameValueCollection GetSeminarEinheitPlatzhalter(int? seminarEinheitId = null, int? seminarEinheitDetailId = null)
        {
            // Every text value is HTML-encoded, while dates, times, counts and prices are
            // formatted with the current culture's short formats. Only the detail branch adds
            // SeminarZeitraum. If the row is not found, only SeminarEinheitID, when given, is
            // returned.
            var nvc = new NameValueCollection();


            if (seminarEinheitId.HasValue)
            {
                nvc.Add("SeminarEinheitID", seminarEinheitId.Value.ToString());
            }
            var context = this.a1VerwaltungContextFactory.CreateDbContext();
            if (seminarEinheitDetailId.HasValue)
            {
                // The participant count includes only StudentSeminars rows that are confirmed and
                // current and whose StudiumSems entries are all not cancelled. A row with no
                // StudiumSems entries also counts, because All is true on an empty set. Url falls
                // back from the detail's own Url to the unit's Url.
                var detail = context.SeminarEinheitDetails.Where(s => s.SEDID == seminarEinheitDetailId).Select(s => new
                {
                    s.Titel,
                    s.Von,
                    s.Bis,
                    AnzahlTeilnehmer = s.SE.StudentSeminars.Count(a => a.bestaetigt == true && a.Aktuell == true && a.StudiumSems.All(d => d.abgesagt == false)),
                    Ort = new SeminarOrtViewModel()
                    {
                        Strasse = s.SE.Ort.Strasse,
                        PLZ = s.SE.Ort.PLZ,
                        Ort = s.SE.Ort.Ort,
                        NameExtern = s.SE.Ort.NameExtern,
                    },
                    Url = s.Url ?? s.SE.Url,
                    Bemerkung = s.SE.BemerkungZeigen == true ? s.SE.Bemerkung ?? "" : "",
                    Preis = s.SE.IDSeminarTemplateNavigation.Preis,
                    Aufzeichnung = s.SE.UrlAufzeichnung,
                    WebinarLink = s.SE.Url,
                    ModulName = (s.SE.IDSeminarTemplateNavigation.ModulSeminares.Any()) ? s.SE.IDSeminarTemplateNavigation.ModulSeminares.FirstOrDefault().Modul.ModulName : "",
                    SeminarForm = s.SE.SeminarForm.Name,
                }).FirstOrDefault();
                if (detail != null)
                {
                    nvc.Add("SeminarTitel", WebUtility.HtmlEncode(detail.Titel));
                    // Von and Bis must have values, or .Value throws. Here SeminarUhrzeit carries
                    // the end time (Bis) and SeminarZeit the start time (Von).
                    nvc.Add("SeminarDatum", detail.Von.Value.ToShortDateString());
                    nvc.Add("SeminarUhrzeit", detail.Bis.Value.ToShortTimeString());
                    nvc.Add("SeminarZeit", detail.Von.Value.ToShortTimeString());
                    nvc.Add("SeminarTeilnehmer", detail.AnzahlTeilnehmer.ToString());
                    nvc.Add("SeminarLink", WebUtility.HtmlEncode(detail.Url));
                    // Encoding happens before newlines become <br/>, so the inserted tags survive
                    // as markup while the remark's own text stays escaped.
                    nvc.Add("SeminarBemerkung", WebUtility.HtmlEncode(detail.Bemerkung ?? "").Replace(Environment.NewLine, "<br/>"));
                    nvc.Add("SeminarOrt", WebUtility.HtmlEncode(detail.Ort.Ort));
                    nvc.Add("SeminarPlz", WebUtility.HtmlEncode(detail.Ort.PLZ));
                    nvc.Add("SeminarStrasse", WebUtility.HtmlEncode(detail.Ort.Strasse));
                    // A null price becomes 0 and is formatted as currency with two decimals in the
                    // current culture.
                    nvc.Add("SeminarPreis", detail.Preis.GetValueOrDefault(0.00M).ToString("c2"));
                    nvc.Add("SeminarortExterneBezeichnung", WebUtility.HtmlEncode(detail.Ort.NameExtern));
                    // VolleAnschrift is read from the SeminarOrtViewModel filled with Strasse,
                    // PLZ, Ort and NameExtern above.
                    nvc.Add("SeminarOrtsangabe", WebUtility.HtmlEncode(detail.Ort.VolleAnschrift));
                    nvc.Add("SeminarUrlAufzeichnung", WebUtility.HtmlEncode(detail.Aufzeichnung));
                    nvc.Add("Link", WebUtility.HtmlEncode(detail.WebinarLink));
                    nvc.Add("SeminarModulTitel", WebUtility.HtmlEncode(detail.ModulName));
                    nvc.Add("SeminarForm", WebUtility.HtmlEncode(detail.SeminarForm));

                    // Compares calendar dates only. A one-day seminar gives "am <date>"; one
                    // spanning several days gives "vom <start> bis <end>".
                    if (detail.Von.Value.Date == detail.Bis.Value.Date)
                    {
                        nvc.Add("SeminarZeitraum", "am " + detail.Von.Value.ToShortDateString());
                    }
                    else
                    {
                        nvc.Add("SeminarZeitraum", "vom " + detail.Von.Value.ToShortDateString() + " bis " + detail.Bis.Value.ToShortDateString());
                    }
                }
            }
            else
            {
                // Reached when only seminarEinheitId is set. The query mirrors the detail branch
                // but reads the unit's own fields.
                var detail = context.SeminarEinheits.Where(s => s.SemEinheitID == seminarEinheitId).Select(s => new
                {
                    s.SeminarTitel,
                    s.DatumVon,
                    s.DatumBis,
                    AnzahlTeilnehmer = s.StudentSeminars.Count(a => a.bestaetigt == true && a.Aktuell == true && a.StudiumSems.All(d => d.abgesagt == false)),
                    Ort = new SeminarOrtViewModel()
                    {
                        Strasse = s.Ort.Strasse,
                        PLZ = s.Ort.PLZ,
                        Ort = s.Ort.Ort,
                        NameExtern = s.Ort.NameExtern
                    },
                    Url = s.Url ?? s.Url,
                    Bemerkung = s.BemerkungZeigen == true ? s.Bemerkung ?? "" : "",
                    Preis = s.IDSeminarTemplateNavigation.Preis,
                    Aufzeichnung = s.UrlAufzeichnung,
                    WebinarLink = s.Url,
                    ModulName = (s.IDSeminarTemplateNavigation.ModulSeminares.Any()) ? s.IDSeminarTemplateNavigation.ModulSeminares.FirstOrDefault().Modul.ModulName : "",
                    SeminarForm = s.SeminarForm.Name
                }).FirstOrDefault();
                if (detail != null)
                {
                    nvc.Add("SeminarTitel", WebUtility.HtmlEncode(detail.SeminarTitel));
                    nvc.Add("SeminarDatum", detail.DatumVon.Value.ToShortDateString());
                    // In this branch SeminarUhrzeit and SeminarZeit both carry the start time from
                    // DatumVon.
                    nvc.Add("SeminarUhrzeit", detail.DatumVon.Value.ToShortTimeString());
                    nvc.Add("SeminarZeit", detail.DatumVon.Value.ToShortTimeString());
                    nvc.Add("SeminarTeilnehmer", detail.AnzahlTeilnehmer.ToString());
                    nvc.Add("SeminarLink", WebUtility.HtmlEncode(detail.Url));
                    nvc.Add("SeminarBemerkung", WebUtility.HtmlEncode(detail.Bemerkung ?? "").Replace(Environment.NewLine, "<br/>"));
                    nvc.Add("SeminarOrt", WebUtility.HtmlEncode(detail.Ort.Ort));
                    nvc.Add("SeminarPlz", WebUtility.HtmlEncode(detail.Ort.PLZ));
                    nvc.Add("SeminarStrasse", WebUtility.HtmlEncode(detail.Ort.Strasse));
                    nvc.Add("SeminarPreis", detail.Preis.GetValueOrDefault(0.00M).ToString("c2"));
                    nvc.Add("SeminarortExterneBezeichnung", WebUtility.HtmlEncode(detail.Ort.NameExtern));
                    nvc.Add("SeminarOrtsangabe", WebUtility.HtmlEncode(detail.Ort.VolleAnschrift));
                    nvc.Add("SeminarUrlAufzeichnung", WebUtility.HtmlEncode(detail.Aufzeichnung));
                    nvc.Add("Link", WebUtility.HtmlEncode(detail.WebinarLink));
                    nvc.Add("SeminarModulTitel", WebUtility.HtmlEncode(detail.ModulName));
                    nvc.Add("SeminarForm", WebUtility.HtmlEncode(detail.SeminarForm));
                }

            }
            return nvc;
        }


        /// <summary>
        /// Liefert die Platzhalter zur Einheit NameValueCollection
        /// </summary>
        /// <param name="studid"></param>
        /// <param name="kurskey"></param>
        /// <returns></returns>
        private NameValueCollection GetTeilnehmerPlatzhalter(int studid, string kurskey)
        {
            // Looks up the enrolment matching both studid and kurskey and reads the person's data
            // through navigation properties. If no enrolment is found, the collection stays empty.
            var nvc = new NameValueCollection();
            var dbContext = a1VerwaltungContextFactory.CreateDbContext();


            var appointmentId = dbContext.StudentKurs.Where(s => s.STUDID == studid && s.KURSKEY == kurskey)
                .Select(s => new
                {
                    s.STUD.PIDNavigation.AnredeNavigation.Anrede,
                    s.STUD.PIDNavigation.Vorname,
                    s.STUD.PIDNavigation.Nachname,
                    EmailPriv = s.STUD.PIDNavigation.Kontaktdatens.FirstOrDefault().EmailPriv,
                    s.STUD.PIDNavigation.GebDat,
                    s.STUDID
                })
                .FirstOrDefault();

            if (appointmentId != null)
            {
                // "Teilnehmer" joins Anrede, a space and Nachname before encoding, giving
                // "<Anrede> <Nachname>". The TN* keys repeat the first and last names under
                // shorter names.
                nvc.Add("Teilnehmer", WebUtility.HtmlEncode(appointmentId.Anrede + " " + appointmentId.Nachname));
                nvc.Add("TeilnehmerSTUDID", appointmentId.STUDID.ToString());
                nvc.Add("TeilnehmerAnrede", WebUtility.HtmlEncode(appointmentId.Anrede));
                nvc.Add("TeilnehmerVorname", WebUtility.HtmlEncode(appointmentId.Vorname));
                nvc.Add("TeilnehmerNachname", WebUtility.HtmlEncode(appointmentId.Nachname));
                nvc.Add("TNVorname", WebUtility.HtmlEncode(appointmentId.Vorname));
                nvc.Add("TNNachname", WebUtility.HtmlEncode(appointmentId.Nachname));
                nvc.Add("TeilnehmerEmail", WebUtility.HtmlEncode(appointmentId.EmailPriv));
                // A missing birth date is rendered as the short date of DateTime.MinValue, not as
                // an empty string.
                nvc.Add("TeilnehmerGeburtsdatum", appointmentId.GebDat.GetValueOrDefault(DateTime.MinValue).ToShortDateString());
            }

            return nvc;
        }

        /// <summary>
        /// Liefert die Platzhalter zur Einheit NameValueCollection
        /// </summary>
        /// <param name="bpid"></param>
        /// <returns></returns>
        private NameValueCollection GetBildungspartnerPlatzhalter(int bpid)
        {
            // Looks up one education partner by BPID; an unknown id returns an empty collection.
            var nvc = new NameValueCollection();
            var dbContext = a1VerwaltungContextFactory.CreateDbContext();


            // Null address and contact fields are turned into "" inside the query, so each value
            // added below is an encoded string, possibly empty.
            var appointmentId = dbContext.Bildungspartners.Where(s => s.BPID == bpid)
                .Select(s => new
                {
                    Strasse = s.Adress.Strasse ?? "",
                    Ort = s.Adress.Ort ?? "",
                    Plz = s.Adress.Plz ?? "",
                    Email = s.Email ?? "",
                    Firma = s.Firma ?? "",
                })
                .FirstOrDefault();

            if (appointmentId != null)
            {
                nvc.Add("BPFirma", WebUtility.HtmlEncode(appointmentId.Firma));
                nvc.Add("BPStrasse", WebUtility.HtmlEncode(appointmentId.Strasse));
                nvc.Add("BPOrt", WebUtility.HtmlEncode(appointmentId.Ort));
                nvc.Add("BPPlz", WebUtility.HtmlEncode(appointmentId.Plz));
                nvc.Add("BPEmail", WebUtility.HtmlEncode(appointmentId.Email));
                // BPMail carries the same encoded address as BPEmail, so templates can use either
                // token.
                nvc.Add("BPMail", WebUtility.HtmlEncode(appointmentId.Email));
            }

            return nvc;
        }
    }
}
