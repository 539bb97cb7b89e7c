/*
 * Builds the site-relative Proctorio welcome links and requests a signed Proctorio exam launch for
 * a student. GetProctorioKlausurLink loads the student's name through the context factory and
 * signs its form parameters with OAuth 1.0 HMAC-SHA1, using ProctorioExtensions for the encoding
 * and sorting. It then posts them, splits the reply into two URLs and rebuilds each as an https
 * address. The start links and the exam launch URL put the student id, key and event ids into the
 * path as Base64.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public class TeilnehmerProctorio
    {
        private IDbContextFactory<A1VerwaltungContext> a1VerwaltungsContextFactory;
        /// <summary>
        /// Each call that reads data creates and disposes its own context from this factory.
        /// </summary>
        public TeilnehmerProctorio(IDbContextFactory<A1VerwaltungContext> a1VerwaltungsContextFactory)
        {
            this.a1VerwaltungsContextFactory = a1VerwaltungsContextFactory;
        }

        /// <summary>
        /// These are comma-separated Proctorio option lists sent as exam_settings; both hold the
        /// same options.
        /// </summary>
        private string preregisterSettings = "recordwebtraffic,clipboard,print,downloads,whiteboard,verifyidauto,fullscreenlenient,recordvideo";
        private string examSettings = "recordwebtraffic,clipboard,print,downloads,whiteboard,verifyidauto,fullscreenlenient,recordvideo";

        /// <summary>
        /// Each id is Base64 of its decimal text in UTF-8; for example, student id 42 gives "NDI=".
        /// </summary>
        public string GetProctorioStartLink(int studid, string kurskey, int idVeranstaltung)
        {
            string Name = Convert.ToBase64String(Encoding.UTF8.GetBytes(studid.ToString()));
            string veranstaltungId = Convert.ToBase64String(Encoding.UTF8.GetBytes(idVeranstaltung.ToString()));
            // The key's UTF-8 bytes get three fixed bytes appended before Base64 encoding, so the
            // path segment differs from the plain key's encoding.
            string Key = Convert.ToBase64String(Encoding.UTF8.GetBytes(kurskey).Concat(new List<byte> { 0, 1, 0 }).ToArray());

            return $"/proctorio/welcome/{Name}/{Key}/{veranstaltungId}";
        }

        /// <summary>
        /// Same encoding as the overload above, with the seminar unit detail id added as a fourth
        /// path segment.
        /// </summary>
        public string GetProctorioStartLink(int studid, string kurskey, int idVeranstaltung, int SeminarEinheitDetailId)
        {
            string Name = Convert.ToBase64String(Encoding.UTF8.GetBytes(studid.ToString()));
            string veranstaltungId = Convert.ToBase64String(Encoding.UTF8.GetBytes(idVeranstaltung.ToString()));
            string seminarEinheitDetailId = Convert.ToBase64String(Encoding.UTF8.GetBytes(SeminarEinheitDetailId.ToString()));


            string Key = Convert.ToBase64String(Encoding.UTF8.GetBytes(kurskey).Concat(new List<byte> { 0, 1, 0 }).ToArray());

            return $"/proctorio/welcome/{Name}/{Key}/{veranstaltungId}/{seminarEinheitDetailId}";
        }

        /// <summary>
        /// Performs a blocking HTTP POST and returns the two URLs from the reply, in reply order,
        /// each rebuilt as an https address.
        /// </summary>
        public Tuple<string, string> GetProctorioKlausurLink(int studid, string kurskey, int idVeranstaltung, int idSeminareinheitdetail, bool initialCall = true)
        {

            string Name = Convert.ToBase64String(Encoding.UTF8.GetBytes(studid.ToString()));
            string veranstaltungId = Convert.ToBase64String(Encoding.UTF8.GetBytes(idVeranstaltung.ToString()));
            string seminarEinheitDetailId = Convert.ToBase64String(Encoding.UTF8.GetBytes(idSeminareinheitdetail.ToString()));


            string Key = Convert.ToBase64String(Encoding.UTF8.GetBytes(kurskey).Concat(new List<byte> { 0, 1, 0 }).ToArray());


            string LaunchURL = "";
            string PreAPI = "";
            string ConsumerSecret = "YOUR_PROCTORIO_CONSUMER_SECRET";
            string baseUrl = "";
            int Testvorgang = idVeranstaltung;
            string ConsumerKey = "YOUR_PROCTORIO_CONSUMER_KEY";
            string User_ID = studid.ToString();
            string TestvorgangDatenID = "";


            baseUrl = "https://editor2.example";

            string LaunchURL2 = "";
            string preAPISettings = "";

            // The first call carries the encoded ids in the launch URL and sends
            // preregisterSettings; later calls send the bare exam path and examSettings.
            if (initialCall)
            {
                LaunchURL2 = $"{baseUrl}/proctorio/exam/{Name}/{Key}/{veranstaltungId}/{seminarEinheitDetailId}";
                preAPISettings = preregisterSettings;
            }
            else
            {
                LaunchURL2 = $"{baseUrl}/proctorio/exam";
                preAPISettings = examSettings;

            }
            using (var a1verwaltungDbContext = a1VerwaltungsContextFactory.CreateDbContext())
            {
                // Takes the first matching student's first and last name, which are used only in
                // the fullname parameter.
                var stdData = a1verwaltungDbContext.Students.Where(s => s.STUDID == studid)
                    .Select(s => new { s.PIDNavigation.Vorname, s.PIDNavigation.Nachname })
                    .FirstOrDefault();


                Regex.Escape(LaunchURL2);
                // oauth_timestamp is the number of whole seconds since 1970-01-01 UTC, computed as
                // a tick difference divided by TicksPerSecond. oauth_nonce is a new Guid on every
                // call, so no two requests are signed identically.
                NameValueCollection postParameters = new NameValueCollection
                        {
                            { "launch_url", LaunchURL2},
                            { "user_id", User_ID },
                            { "oauth_consumer_key", ConsumerKey },
                            { "exam_start", $"{baseUrl}/proctorio/exam/.*/.*/.*/.*" },
                            { "exam_take", $"{baseUrl}/proctorio/exam/.*/.*/.*/.*" },
                            { "exam_end", $"{baseUrl}/proctorio/finish" },
                            { "exam_settings", preAPISettings },
                            { "fullname", $"{stdData.Vorname} {stdData.Nachname}"  },
                            { "exam_tag", $"{TestvorgangDatenID}{Testvorgang}" },
                            { "oauth_signature_method", "HMAC-SHA1" },
                            { "oauth_version", "1.0" },
                            { "oauth_timestamp", (Convert.ToInt64(DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / TimeSpan.TicksPerSecond).ToString()},
                            { "oauth_nonce", $"{Guid.NewGuid()}" },
                        };

                // The base string is the method, the encoded endpoint and the encoded normalized
                // parameters joined by '&'. Encoding the normalized string again turns its own '&'
                // and '=' into %26 and %3D.
                string baseString = string.Format(
                    $"POST&{ProctorioExtensions.ToRfc3986EncodedString("https://eu15499ws.proctor.io/YOUR_PROCTORIO_ACCOUNT_ID")}&{postParameters.ToNormalizedString().ToRfc3986EncodedString()}");

                // The HMAC-SHA1 key is the consumer secret as ASCII bytes.
                HMACSHA1 hmacsha1 = new HMACSHA1
                {
                    Key = Encoding.ASCII.GetBytes(ConsumerSecret),
                };

                byte[] dataBuffer = Encoding.ASCII.GetBytes(baseString);
                // The signature is the Base64 text of the 20-byte HMAC-SHA1 digest of the ASCII
                // base string.
                string oauth_signature = Convert.ToBase64String(hmacsha1.ComputeHash(dataBuffer));

                // The signature is added only after signing, so it is not part of the string it
                // signs.
                postParameters.Add(new NameValueCollection
                {
                    { "oauth_signature",oauth_signature }
                });

                StringBuilder sb = new StringBuilder();
                if (postParameters != null)
                {
                    // Keys are written as they are and values are form-encoded by
                    // HttpUtility.UrlEncode, which turns spaces into '+'.
                    foreach (string key in postParameters.Keys)
                    {
                        string value = postParameters[key];
                        sb.Append("&");
                        sb.Append(key);
                        sb.Append("=");
                        sb.Append(HttpUtility.UrlEncode(value));
                    }
                }

                // build URL encoded form data and get its bytes
                string urlEncodedParameters = sb.ToString();

                // remove the leading '&'
                urlEncodedParameters = urlEncodedParameters.Substring(1);

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create("https://eu15499ws.proctor.io/YOUR_PROCTORIO_ACCOUNT_ID");
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";

                // Set the body of the POST
                byte[] dataBuffer1 = Encoding.ASCII.GetBytes(urlEncodedParameters);
                // The encoded body is written as ASCII bytes before the response is requested.
                using (Stream postStream = request.GetRequestStream())
                {
                    postStream.Write(dataBuffer1, 0, dataBuffer1.Length);
                    postStream.Close();
                }
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


                // GetResponse throws a WebException on an error status code, and that exception
                // leaves this method.
                using (var response = ((HttpWebResponse)request.GetResponse()))
                {
                    using (Stream receiveStream = response.GetResponseStream())
                    {
                        using (StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8))
                        {
                            string responseText = readStream.ReadToEnd();

                            // The reply's first character is dropped and the rest is split on
                            // commas. Only the first two parts are used, so a reply with no comma
                            // throws IndexOutOfRangeException.
                            string[] urls = responseText.Substring(1, responseText.Length - 1).Split(',');

                            PreAPI = urls[0];
                            LaunchURL = urls[1];
                        }
                    }
                }

                string retVal = "https://" + HttpUtility.HtmlDecode(PreAPI.Substring(11, PreAPI.Length - 11 - 1));
                string retVal2 = "https://" + HttpUtility.HtmlDecode(LaunchURL.Substring(11, LaunchURL.Length - 12 - 1));

                return new Tuple<string, string>(retVal, retVal2);
            }
        }

        /// <summary>
        /// Forwards to the main overload as an initial call, so the launch URL carries the encoded
        /// ids and preregisterSettings are sent.
        /// </summary>
        public Tuple<string, string> GetProctorioKlausurLink(int studid, string kurskey, int idVeranstaltung, int idSeminareinheit)
        {
            return GetProctorioKlausurLink(studid, kurskey, idVeranstaltung, idSeminareinheit, true);
        }

    }
}
