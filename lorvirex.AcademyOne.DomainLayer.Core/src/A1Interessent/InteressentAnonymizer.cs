using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using lorvirex.AcademyOne.Interessent.Model;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Interessent
{
    /// <summary>
    /// Reversibly masks a prospect's e-mail and postal data by replacing each field with DES
    /// ciphertext in Base64, and applies the same change to the matching values inside that
    /// prospect's change-log entries. Each public method opens its own context from the factory,
    /// changes one row and its log entries, and saves. AnonymizeInteressent and
    /// DeAnonymizeInteressent call the e-mail and address methods first and only then load the row
    /// to set the IsAnonymisiert flag. AnonymizeAllInteressenten selects prospects by age and
    /// opt-in state and runs these methods per row. EncryptString and DecryptString undo each other
    /// because both use the same fixed key and IV.
    /// </summary>
    public class InteressentAnonymizer
    {
        readonly IDbContextFactory<A1InteressentContext> a1InteressentContextFactory;
        /// <summary>
        /// Only the first eight characters are used, converted with UTF-8, as the DES key, which
        /// takes 8 bytes.
        /// </summary>
        private const string SALT = "<SECRET>";
        /// <summary>
        /// A fixed 8-byte IV, one DES block; together with the fixed key it makes equal plaintexts
        /// encrypt to equal Base64 text, and DecryptString needs the same IV to reverse them.
        /// </summary>
        private readonly byte[] _iv = { 10, 20, 30, 40, 50, 60, 70, 80 };

        public InteressentAnonymizer(
            IDbContextFactory<A1InteressentContext> contextFactoryInteressent)
        {
            a1InteressentContextFactory = contextFactoryInteressent;
        }

        /// <summary>
        /// Reverses AnonymizeEmail for one prospect; the id must match a row, because the result of
        /// FirstOrDefault is used without a null check.
        /// </summary>
        public bool DeAnonymizeEmail(int intId)
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();

            var interessent = interessentContext.interessent.FirstOrDefault(i => i.INTID == intId);
            interessent.Email =( !String.IsNullOrEmpty(interessent.Email) ? DecryptString(interessent.Email) : "");
            
            // Base64 text contains no '@', so log entries that mention Email but hold no '@' are
            // taken as the encrypted ones; entries still holding a plain address are left alone.
            var protokolls = interessentContext.InteressentProtokoll.Where(i => i.INTID == intId)
                .Where(s => (s.WertVorher.Contains("Email") && !s.WertVorher.Contains("@"))
                            || (s.WertNachher.Contains("Email")  && !s.WertNachher.Contains("@"))).ToList();
            protokolls.ForEach(p =>
            {
                // DecryptProtokoll edits the tracked entry itself, so SaveChanges below persists
                // the new texts.
                p = DecryptProtokoll(p, "Email");
            });

            interessentContext.SaveChanges();

            return false;
        }

        /// <summary>
        /// Reverses AnonymizePostAdresse on the same five fields: first name, surname, street,
        /// phone and mobile.
        /// </summary>
        public bool DeAnonymizePostAdresse(int intId)
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();

            var interessent = interessentContext.interessent.FirstOrDefault(s => s.INTID == intId);
            interessent.Vorname =( !String.IsNullOrEmpty(interessent.Vorname) ? DecryptString(interessent.Vorname) : "");
            interessent.Nachname =(!String.IsNullOrEmpty(interessent.Nachname) ? DecryptString(interessent.Nachname) : "");
            interessent.Strasse =( !String.IsNullOrEmpty(interessent.Strasse) ? DecryptString(interessent.Strasse) : "");
            interessent.Tel =( !String.IsNullOrEmpty(interessent.Tel) ? DecryptString(interessent.Tel) : "");
            interessent.Mobil =( !String.IsNullOrEmpty(interessent.Mobil) ? DecryptString(interessent.Mobil) : "");

            // Any entry naming one of the five fields in either text is loaded; each is then run
            // through DecryptProtokoll once per field, and a field the entry doesn't contain is
            // left untouched because the pattern finds no match.
            var protokolls = interessentContext.InteressentProtokoll.Where(i => i.INTID == intId)
                .Where(s => s.WertVorher.Contains("Vorname") || s.WertNachher.Contains("Vorname")
                                                             || s.WertVorher.Contains("Nachname") ||
                                                             s.WertNachher.Contains("Nachname")
                                                             || s.WertVorher.Contains("Strasse") ||
                                                             s.WertNachher.Contains("Strasse")
                                                             || s.WertVorher.Contains("Tel") ||
                                                             s.WertNachher.Contains("Tel")
                                                             || s.WertVorher.Contains("Mobil") ||
                                                             s.WertNachher.Contains("Mobil")).ToList();
            protokolls.ForEach(p =>
            {
                p = DecryptProtokoll(p, "Vorname");
                p = DecryptProtokoll(p, "Nachname");
                p = DecryptProtokoll(p, "Strasse");
                p = DecryptProtokoll(p, "Tel");
                p = DecryptProtokoll(p, "Mobil");
            });

            interessentContext.SaveChanges();
            return false;
        }

        /// <summary>
        /// Encrypts the e-mail and clears DoubleOptInKey; the row must exist.
        /// </summary>
        public bool AnonymizeEmail(int intId)
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();

            var interessent = interessentContext.interessent.FirstOrDefault(i => i.INTID == intId);
            interessent.Email = !String.IsNullOrEmpty(interessent.Email) ? EncryptString(interessent.Email) : "";
            interessent.DoubleOptInKey = null;
            
            // Only entries that still contain an '@' next to the Email label are picked, so an
            // entry whose only '@' was an address already encrypted is not encrypted a second
            // time.
            var protokolls = interessentContext.InteressentProtokoll.Where(i => i.INTID == intId)
                .Where(s => (s.WertVorher.Contains("Email") && s.WertVorher.Contains("@"))
                            || (s.WertNachher.Contains("Email")  && s.WertNachher.Contains("@"))).ToList();
            protokolls.ForEach(p =>
            {
                p = EncryptProtokoll(p, "Email");
            });

            interessentContext.SaveChanges();
            
            return false;
        }
        
        /// <summary>
        /// Encrypts first name, surname, street, phone and mobile, writing "" for null or empty
        /// values; unlike the e-mail path, log entries are picked by field name alone, with no
        /// plain-text test.
        /// </summary>
        public bool AnonymizePostAdresse(int intId)
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();

            var interessent = interessentContext.interessent.FirstOrDefault(s => s.INTID == intId);
            interessent.Vorname = !String.IsNullOrEmpty(interessent.Vorname) ? EncryptString(interessent.Vorname) : "";
            interessent.Nachname =!String.IsNullOrEmpty(interessent.Nachname) ? EncryptString(interessent.Nachname) : "";
            interessent.Strasse = !String.IsNullOrEmpty(interessent.Strasse) ? EncryptString(interessent.Strasse) : "";
            interessent.Tel =  !String.IsNullOrEmpty(interessent.Tel) ? EncryptString(interessent.Tel) : "";
            interessent.Mobil =  !String.IsNullOrEmpty(interessent.Mobil) ? EncryptString(interessent.Mobil) : "";

            var protokolls = interessentContext.InteressentProtokoll.Where(i => i.INTID ==  intId)
                .Where(s => s.WertVorher.Contains("Vorname") || s.WertNachher.Contains("Vorname")
                                                             || s.WertVorher.Contains("Nachname") ||
                                                             s.WertNachher.Contains("Nachname")
                                                             || s.WertVorher.Contains("Strasse") ||
                                                             s.WertNachher.Contains("Strasse")
                                                             || s.WertVorher.Contains("Mobil") ||
                                                             s.WertNachher.Contains("Mobil")
                                                             || s.WertVorher.Contains("Tel") ||
                                                             s.WertNachher.Contains("Tel")).ToList();
            protokolls.ForEach(p =>
            {
                p = EncryptProtokoll(p, "Vorname");
                p = EncryptProtokoll(p, "Nachname");
                p = EncryptProtokoll(p, "Strasse");
                p = EncryptProtokoll(p, "Tel");
                p = EncryptProtokoll(p, "Mobil");
            });

            interessentContext.SaveChanges();
            return false;
        }

        public bool AnonymizeInteressent(int intId)
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();
            AnonymizeEmail(intId);
            AnonymizePostAdresse(intId);
            
            // The row is loaded only after the two calls above have saved through their own
            // contexts, so this context sees the encrypted values and its SaveChanges writes just
            // the flag.
            var interessent = interessentContext.interessent.FirstOrDefault(i=>i.INTID == intId);
            interessent.IsAnonymisiert = true;
            interessentContext.SaveChanges();

            return false;
        }


        InteressentProtokoll EncryptProtokoll(InteressentProtokoll protokoll, string eintrag)
        {
            // \b requires the label not to follow a letter or digit, and the pattern needs a space
            // after the value, so a text ending in "Tel: 123" with no trailing space gives no
            // match.
            var regex = @"\b"+eintrag+": (.*) ";
                    
            var matches = Regex.Matches(protokoll.WertVorher ?? "", regex);
            if (matches != null && matches.Any())
            {
                // Only the first match is used; Replace then swaps every occurrence of that value
                // anywhere in the text.
                foreach (var match in matches[0].Groups.Values
                             .Where(m => !string.IsNullOrWhiteSpace(m.Value))
                             .Where(m => !m.Value.StartsWith(eintrag+":")))
                {
                    var replacement = EncryptString(match.Value);
                    protokoll.WertVorher= protokoll.WertVorher.Replace(match.Value, replacement);
                }
            }
            matches = Regex.Matches(protokoll.WertNachher, regex);
            if (matches != null && matches.Any())
            {
                foreach (var match in matches[0].Groups.Values
                             .Where(m => !string.IsNullOrWhiteSpace(m.Value))
                             .Where(m => !m.Value.StartsWith(eintrag+":")))
                {
                    var replacement = EncryptString(match.Value);
                    protokoll.WertNachher = protokoll.WertNachher.Replace(match.Value, replacement);
                }
            }

            return protokoll;
        }
        
        /// <summary>
        /// Mirror of EncryptProtokoll: same pattern and group filter, with DecryptString applied to
        /// the captured value.
        /// </summary>
        InteressentProtokoll DecryptProtokoll(InteressentProtokoll protokoll, string eintrag)
        {
            var regex = @"\b"+eintrag+": (.*) ";
            var matches = Regex.Matches(protokoll.WertVorher ?? "", regex);
            if (matches != null && matches.Any())
            {
                foreach (var match in matches[0].Groups.Values
                             .Where(m => !string.IsNullOrWhiteSpace(m.Value))
                             .Where(m => !m.Value.StartsWith(eintrag+":")))
                {
                    var replacement = DecryptString(match.Value);
                    protokoll.WertVorher= protokoll.WertVorher.Replace(match.Value, replacement);
                }
            }
            matches = Regex.Matches(protokoll.WertNachher, regex);
            if (matches != null && matches.Any())
            {
                foreach (var match in matches[0].Groups.Values
                             .Where(m => !string.IsNullOrWhiteSpace(m.Value))
                             .Where(m => !m.Value.StartsWith(eintrag+":")))
                {
                    var replacement = DecryptString(match.Value);
                    protokoll.WertNachher = protokoll.WertNachher.Replace(match.Value, replacement);
                }
            }

            return protokoll;
        }
        
        /// <summary>
        /// Undoes AnonymizeInteressent: decrypts the e-mail and postal fields, then sets
        /// IsAnonymisiert to false.
        /// </summary>
        public void DeAnonymizeInteressent(int intId)
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();
            DeAnonymizeEmail(intId);
            DeAnonymizePostAdresse(intId);
            
            // As in AnonymizeInteressent, loading after the helper calls means this save writes
            // only the flag and not older copies of the fields they changed.
            var interessent = interessentContext.interessent.FirstOrDefault(i=>i.INTID == intId);
            interessent.IsAnonymisiert = false;
            interessentContext.SaveChanges();
        }

        public int AnonymizeAllInteressenten()
        {
            using var interessentContext = a1InteressentContextFactory.CreateDbContext();

            var anzDeleteEmail = 0;
            var anzAnonymisiert = 0;
            var anzErrors = 0;
            
          
            // First pass: entered more than 36 months ago, either never updated or last updated
            // more than 36 months ago, and not yet anonymised. A record entered 37 months ago and
            // never updated qualifies; one updated 10 months ago does not.
            foreach (var interessent in interessentContext.interessent
                         .Where(s => s.EintDat < DateTime.Today.AddMonths(-36)
                                     && (s.Aktualisiert==null || s.Aktualisiert < DateTime.Today.AddMonths(-36))
                                     && ((s.IsAnonymisiert??false)!=true)).ToList())
            {
                // Each prospect gets its own try, so one failing row does not stop the loop;
                // failures are counted in anzErrors.
                try
                {
                    AnonymizeInteressent(interessent.INTID);
                }
                catch
                {
                    anzErrors++;
                }
            }
            // This query runs after the first pass has saved, so prospects anonymised there drop
            // out both by the flag and because their e-mail no longer holds '@'. It picks those
            // whose opt-in mail went out more than 6 months ago with neither internal nor external
            // opt-in confirmed.
            foreach (var interessent in interessentContext.interessent
                         .Where(s => s.Email.Contains("@")
                                     && ((s.IsAnonymisiert??false)!=true)
                                     && ((s.DoubleOptIn??false)!=true) 
                                     && ((s.DoubleOptInExtern??false)!=true) 
                                     && s.DoubleOptInVersandDatum < DateTime.Today.AddMonths(-6)).ToList())
            {
                // A prospect with a postal address keeps it and has only its e-mail encrypted;
                // anyone else is fully anonymised.
                if (interessent.HasPostAdresse.GetValueOrDefault())
                {
                    AnonymizeEmail(interessent.INTID);
                    anzDeleteEmail++;
                }
                else
                {
                    AnonymizeInteressent(interessent.INTID);
                    anzAnonymisiert++;
                }
            }
            
            // The returned count covers the second pass only; prospects handled in the first pass
            // are not added.
            return anzAnonymisiert + anzDeleteEmail;
        }


      
 
        private string EncryptString(string stringToEnCrypt)
        {
            try
            {
                // Convert the string to byte array
                byte[] keyArray = UTF8Encoding.UTF8.GetBytes(SALT.Substring(0,8));
                DES des = DES.Create();
                byte[] inputArray = UTF8Encoding.UTF8.GetBytes(stringToEnCrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keyArray, _iv), CryptoStreamMode.Write);
                cs.Write(inputArray, 0, inputArray.Length);
                // FlushFinalBlock writes the padded last block; without it ms would lack the final
                // bytes.
                cs.FlushFinalBlock();
                
                // Convert the encrypted stream to a printable string
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            {
               return e.Message;
            }
        }

        /// <summary>
        /// Takes Base64 produced by EncryptString and returns the UTF-8 text; it decrypts only with
        /// the same key and IV that encrypted it.
        /// </summary>
        private string DecryptString(string stringToDeCrypt)
        {

            byte[] inputByteArray = new byte[stringToDeCrypt.Length];
            try
            {
                byte[] keyArray = UTF8Encoding.UTF8.GetBytes(SALT.Substring(0,8));
                DES des = DES.Create();
                inputByteArray = Convert.FromBase64String(stringToDeCrypt);
               
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keyArray, _iv),
                    CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();

                Encoding encoding = Encoding.UTF8;
                
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
