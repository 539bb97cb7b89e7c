/*
 * Extension helpers that percent-encode strings per RFC 3986 and build the sorted OAuth 1.0
 * parameter string used for request signing. ToNormalizedString decodes each pair, re-encodes it
 * with EscapeUriDataStringRfc3986, then sorts and joins the pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{

    public static class ProctorioExtensions
    {
        /// <summary>
        /// Characters that are escaped by <see cref="Uri.EscapeDataString(string)"/>,
        /// but are not required to be escaped by RFC 3986.
        /// </summary>
        private static readonly string[] UriRfc3986CharsToEscape = { "!", "*", "'", "(", ")" };

        /// <summary>
        /// Uri.EscapeDataString leaves the listed characters as they are, so each one is replaced
        /// with its %XX form afterwards; for example "a!b" becomes "a%21b".
        /// </summary>
        private static string EscapeUriDataStringRfc3986(string value)
        {
            StringBuilder escaped = new StringBuilder(Uri.EscapeDataString(value));

            foreach (string c in UriRfc3986CharsToEscape)
            {
                escaped.Replace(c, Uri.HexEscape(c[0]));
            }

            return escaped.ToString();
        }

        public static string ToRfc3986EncodedString(this string value)
        {
            return EscapeUriDataStringRfc3986(value);
        }

        public static string ToNormalizedString(
            this NameValueCollection collection, IList<string> excludedNames = null)
        {
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            foreach (string name in collection.AllKeys)
            {
                // A null exclusion list means no parameter is skipped.
                if (excludedNames != null && excludedNames.Contains(name))
                {
                    continue;
                }

                // A null value is encoded as an empty string, so the pair still appears as
                // "name=".
                string value = collection[name] ?? string.Empty;
                // Decoding first means input that is already percent-encoded is not encoded a
                // second time.
                items.Add(new KeyValuePair<string, string>(
                    HttpUtility.UrlDecode(name).ToRfc3986EncodedString(),
                    HttpUtility.UrlDecode(value).ToRfc3986EncodedString()));
            }

            // OAuth 1.0 (RFC 5849 3.4.1.3.2) signs the parameters sorted by name, then by value.
            items = items.OrderBy(i => i.Key, StringComparer.Ordinal).ThenBy(i => i.Value, StringComparer.Ordinal).ToList();

            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in items)
            {
                sb.Append('&')
                    .Append(item.Key).Append('=').Append(item.Value);
            }

            // Each pair is written with a leading '&', so the first one is trimmed; an empty
            // collection yields "".
            return sb.ToString().TrimStart('&');
        }
    }
}
