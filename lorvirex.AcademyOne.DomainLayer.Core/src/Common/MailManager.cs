/*
 * Sends HTML mails through the SMTP host or pickup directory configured on the repository's
 * Institut, optionally carrying an iCalendar invitation from IcalManager. It also fills HTML
 * templates read from disk: GenerateMailBodyWithTemplate loads a file through GetEmailTemplate and
 * substitutes the headline and body, producing text suited to SendMail's content argument.
 */
using lorvirex.AcademyOne.Models.Core.Repositories;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public abstract class MailManager
{
    public static void SendMail(VerwaltungRepository repository, string from, string to, string title, string content, List<Attachment> attachments,
    string bcc = null, string ical = null)
    {
        var mailMessage = new MailMessage
        {
            BodyEncoding = Encoding.UTF8,
            IsBodyHtml = true,
            SubjectEncoding = Encoding.UTF8,
            BodyTransferEncoding = TransferEncoding.QuotedPrintable,
            From = new MailAddress(from)
        };

        // The calendar text is added as a text/calendar alternate view with method=REQUEST so mail
        // clients can show it as an invitation; a null or empty ical sends a plain mail.
        if (!string.IsNullOrEmpty(ical))
        {
            var contentType = new ContentType("text/calendar");
            contentType.Parameters.Add("method", "REQUEST");
            var alternateView = AlternateView.CreateAlternateViewFromString(ical, contentType);
            mailMessage.AlternateViews.Add(alternateView);
        }

        var smtp = new SmtpClient(repository.Institut.SMTPServer);

        // Comparing with true treats a null setting like false, so delivery then goes straight to
        // the SMTP host.
        if (repository.Institut.UseMSPickUp == true)
        {
            smtp.PickupDirectoryLocation = repository.Institut.MSPickUpDirectory;
            smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
        }

        mailMessage.Subject = title;

        if (attachments != null)
        {
            // Each attachment is copied into a new Attachment over the same content stream and
            // name, so the caller's streams must stay open until Send returns.
            foreach (var attachment in attachments)
                mailMessage.Attachments.Add(new Attachment(attachment.ContentStream, attachment.Name));
        }

        mailMessage.Body = content;

        mailMessage.To.Add(to);
        if (!string.IsNullOrEmpty(bcc))
            mailMessage.Bcc.Add(bcc);

        smtp.Send(mailMessage);
    }
    public static string GenerateMailBodyWithTemplate(string subject, string body, string mailtemplate)
    {
        var template = GetEmailTemplate(mailtemplate);
        // An empty template file is treated like a missing one and throws.
        if (!string.IsNullOrEmpty(template))
        {
            template = template.Replace("<+Placeholder+>", body);
            template = template.Replace("<+HeadLine+>", subject);
            template = template.Replace("\\o", "");

            return template;
        }
        else
        {
            throw new Exception("Das E-Mail-Template \"" + mailtemplate + "\" konnte nicht gefunden werden.");
        }
    }
    private static string GetEmailTemplate(string mailtemplate)
    {
        if (mailtemplate != null)
        {
            // Rewrites the share-style prefix into a drive prefix before opening; a null path
            // skips this and then fails when the file is opened.
            mailtemplate = mailtemplate.Replace("\\\\templates.example\\", "E:\\");
        }

        var value = "";

        // Reads the whole file as UTF-8; if the first attempt throws, the same read is tried once
        // more, and a second failure reaches the caller.
        try
        {
            using (var fileStream = new FileStream(
                mailtemplate,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read))
            {
                var array = new byte[fileStream.Length];

                fileStream.Read(array, 0, (int)fileStream.Length);
                fileStream.Close();

                value = Encoding.UTF8.GetString(array);
            }
        }
        catch
        {
            using (var fileStream = new FileStream(
                mailtemplate,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read))
            {
                var array = new byte[fileStream.Length];
                fileStream.Read(array, 0, (int)fileStream.Length);
                fileStream.Close();

                value = Encoding.UTF8.GetString(array);
            }
        }

        return value;
    }

}
