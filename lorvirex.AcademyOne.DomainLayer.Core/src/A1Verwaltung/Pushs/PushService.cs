/*
 * Sends one student's course notification through Azure Notification Hubs, first as an FCM v1
 * Android message and then as an APNs message. The course key is normalised into a tag-safe form,
 * and only 1 to 49 matching active registrations allow a send. The result is the summed success
 * count of both sends, or 0 when any check stops the call.
 */
using System.Text.Json;
using System.Text.RegularExpressions;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using Microsoft.Azure.NotificationHubs;


namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Pushs
{
    public class PushService
    {
        /// <summary>
        /// Connection data from the constructor; a new NotificationHubClient is built from it on
        /// every send.
        /// </summary>
        private readonly string pushHubConnectionString;
        private readonly string pushHubPath;

        /// <summary>
        /// Escapes quotes, backslashes and control characters so text can sit inside a hand-built
        /// JSON string; null becomes empty text, and the result carries no surrounding quotes.
        /// </summary>
        private static string JsonEscape(string value)
        {
            return JsonEncodedText.Encode(value ?? string.Empty).ToString();
        }

        public PushService(string pushHubConnectionString, string pushHubPath)
        {
            this.pushHubConnectionString = pushHubConnectionString;
            this.pushHubPath = pushHubPath;
        }

        public async Task<long> SendTeilnehmerPush(TeilnehmerPushViewModel pushItem)
        {
            // Turns the course key into tag form, so "Kurs Ökonomie & Recht" becomes
            // "Kurs_OEkonomie_und_Recht"; the payloads below still carry the original KURSKEY.
            var kurskey = pushItem.KURSKEY.Replace(" ", "_").Replace("ü", "ue").Replace("Ü", "UE").Replace("ö", "oe").Replace("Ö", "OE").Replace("ä", "ae").Replace("Ä", "AE").Replace("ß", "ss").Replace("&", "und");

            // Only ASCII letters, digits, hyphen and underscore pass; an empty key or any other
            // character makes the method return 0 without contacting the hub.
            Regex regex = new("^[a-zA-Z0-9-_]+$");

            if (regex.IsMatch(kurskey))
            {
                var notificationOutcomes = new List<NotificationOutcome>();

                if (pushItem.STUDID > 0 && !string.IsNullOrEmpty(kurskey))
                {
                    string userNameTag = "S-" + pushItem.STUDID.ToString();
                    string kursKeyTag = "K-" + kurskey;

                    if (!string.IsNullOrEmpty(userNameTag) && !string.IsNullOrEmpty(kursKeyTag) && userNameTag.Length > 2 && kursKeyTag.Length > 2)
                    {
                        NotificationHubClient hub = new(pushHubConnectionString, pushHubPath);

                        // Fetches up to 100 registrations tagged with the student, then keeps only
                        // those that are also tagged with the course and push-active.
                        var deviceRegistrationsByTags = (await hub.GetRegistrationsByTagAsync(userNameTag, 100))
                            .Where(x => x.Tags.Any(y => y == kursKeyTag) && x.Tags.Any(y => y == "push-active")).ToList();

                        // Nothing is sent when no device matches or when 50 or more do.
                        if (deviceRegistrationsByTags.Count > 0 && deviceRegistrationsByTags.Count < 50)
                        {
                            // Tag expression under which the hub delivers only to registrations
                            // that carry all three tags.
                            string resultingTag = "push-active && " + userNameTag + " && " + kursKeyTag;

                            // The fixed parts make at least 25 characters: with STUDID 7 and key
                            // "a" the expression is exactly 25 long and is skipped, while any
                            // longer ID or key passes.
                            if (!string.IsNullOrEmpty(resultingTag) && resultingTag.Length > 25)
                            {
                                // Android data fields: a deep link wins over a message ID, a
                                // message ID counts only when above 0, and the course key is
                                // always included.
                                string payloadAndroid = "";
                                if (!string.IsNullOrEmpty(pushItem.Deeplink))
                                {
                                    payloadAndroid = "{\"message\":{\"android\": {\"data\":{\"message\":\"" + JsonEscape(pushItem.Message) + "\", \"title\":\"" + JsonEscape(pushItem.Titel) + "\", \"deepLink\":\"" + JsonEscape(pushItem.Deeplink) + "\", \"kursKey\":\"" + pushItem.KURSKEY + "\"}}}}";
                                }
                                else if (pushItem.MessageId != null && pushItem.MessageId > 0)
                                {
                                    payloadAndroid = "{\"message\":{\"android\": {\"data\":{\"message\":\"" + JsonEscape(pushItem.Message) + "\", \"title\":\"" + JsonEscape(pushItem.Titel) + "\", \"idMessage\":\"" + pushItem.MessageId + "\", \"kursKey\":\"" + pushItem.KURSKEY + "\"}}}}";
                                }
                                else
                                {
                                    payloadAndroid = "{\"message\":{\"android\": {\"data\":{\"message\":\"" + JsonEscape(pushItem.Message) + "\", \"title\":\"" + JsonEscape(pushItem.Titel) + "\", \"kursKey\":\"" + pushItem.KURSKEY + "\"}}}}";
                                }

                                var outcomeAndroid = await hub.SendFcmV1NativeNotificationAsync(payloadAndroid, resultingTag);

                                string payloadApple = "";
                                // Extra top-level APNs fields beside aps, chosen with the same
                                // priority of deep link over message ID as for Android.
                                string additionValue = ", \"kursKey\":\"" + pushItem.KURSKEY + "\"";

                                if (!string.IsNullOrEmpty(pushItem.Deeplink))
                                {
                                    additionValue = ", \"deepLink\":\"" + JsonEscape(pushItem.Deeplink) + "\", \"kursKey\":\"" + pushItem.KURSKEY + "\"";
                                }
                                else if (pushItem.MessageId != null && pushItem.MessageId > 0)
                                {
                                    additionValue = ", \"idMessage\":\"" + pushItem.MessageId + "\", \"kursKey\":\"" + pushItem.KURSKEY + "\"";
                                }

                                // With a message the alert reads "Titel: Message"; otherwise it
                                // shows just the title.
                                if (!string.IsNullOrEmpty(pushItem.Message))
                                {
                                    payloadApple = "{\"aps\":{\"alert\":\"" + JsonEscape(pushItem.Titel) + ": " + JsonEscape(pushItem.Message) + " \", \"title\":\"" + JsonEscape(pushItem.Titel) + " \"}" + additionValue + "}";
                                }
                                else
                                {
                                    payloadApple = "{\"aps\":{\"alert\":\"" + JsonEscape(pushItem.Titel) + "\", \"title\":\"" + JsonEscape(pushItem.Titel) + " \"}" + additionValue + "}";
                                }


                                var outcomeApple = await hub.SendAppleNativeNotificationAsync(payloadApple, resultingTag);

                                notificationOutcomes.Add(outcomeAndroid);
                                notificationOutcomes.Add(outcomeApple);
                            }
                        }
                    }
                }

                // Sums Success over the collected outcomes; when an inner check stopped the send
                // the list is empty and the sum is 0.
                return notificationOutcomes.Sum(x => x.Success);
            }

            return 0;
        }
    }
}
