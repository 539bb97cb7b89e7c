/*
 * Manages student health-insurance notification records. It reads the latest record per student
 * and reason, lists unprocessed incoming messages, assigns, marks and anonymises records, and
 * builds outgoing XML messages. Every method opens and disposes its own context from the injected
 * factory, so no tracked entities are shared between calls. An outgoing message is built in four
 * steps: look up the fund in the list from BeitragsatzdateiParser, take the next file sequence
 * number from GetNextDateifolgenummer, build an HSTOKV object through MeldungHochschuleGenerator,
 * and pass it to SerializeHochschulmeldungToXmlDocument. That method checks the object against
 * embedded schemas before its ISO-8859-1 bytes are stored or returned.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungParser;
using System.Reflection;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse
{
    public class KrankenkasseMeldungen
    {
        private readonly VerwaltungRepository verwaltungRepository;
        /// <summary>
        /// Factory for short-lived contexts; each public method creates one inside a using block.
        /// </summary>
        private readonly IDbContextFactory<A1VerwaltungContext> a1VerwaltungContextFactory;

        public KrankenkasseMeldungen(VerwaltungRepository repository, IDbContextFactory<A1VerwaltungContext> contextFactoryVerwaltung)
        {
            a1VerwaltungContextFactory = contextFactoryVerwaltung;
            verwaltungRepository = repository;
        }

        /// <summary>
        /// Finds the record with the highest Id for this student and incoming reason. Returns its
        /// Id, outgoing processing date, outgoing XML date and outgoing clerk, or null when no
        /// record matches.
        /// </summary>
        public Tuple<int, DateTime?, DateTime?, string> GetLastMeldung(int studid, int meldegrund)
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                // The entity is only read and turned into a tuple, so change tracking is switched
                // off.
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                // The highest Id is taken as the latest record for the pair.
                var meldung = context.StudentKrankenkasseMeldungens.Where(x => x.STUDID == studid && x.MeldegrundEingang == meldegrund).OrderByDescending(x => x.StudentKrankenkasseMeldungId).FirstOrDefault();

                if (meldung != null)
                    return new Tuple<int, DateTime?, DateTime?, string>(meldung.StudentKrankenkasseMeldungId, meldung.BearbeitungDatumAusgang, meldung.DatumAusgangXml, meldung.SachbearbeiterAusgang);

                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetLastMeldung, but it matches on the outgoing reason instead of the
        /// incoming one.
        /// </summary>
        public Tuple<int, DateTime?, DateTime?, string> GetLastMeldungAusgang(int studid, int meldegrund)
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                var meldung = context.StudentKrankenkasseMeldungens.Where(x => x.STUDID == studid && x.MeldegrundAusgang == meldegrund).OrderByDescending(x => x.StudentKrankenkasseMeldungId).FirstOrDefault();

                if (meldung != null)
                    return new Tuple<int, DateTime?, DateTime?, string>(meldung.StudentKrankenkasseMeldungId, meldung.BearbeitungDatumAusgang, meldung.DatumAusgangXml, meldung.SachbearbeiterAusgang);

                return null;
            }
        }

        /// <summary>
        /// Lists incoming records with reason 10 that have an XML receive date and no incoming
        /// processing date yet, oldest receive date first. Each record is paired with the result of
        /// parsing its stored incoming XML for its insurance number.
        /// </summary>
        public List<KrankenkasseMeldungenWrapper> GetNeueMeldungen()
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                return context.StudentKrankenkasseMeldungens.Where(x => x.BearbeitungDatumEingang.HasValue == false && x.MeldegrundEingang == 10 && x.DatumEingangXml.HasValue).OrderBy(x => x.DatumEingangXml).Select(x => new KrankenkasseMeldungenWrapper
                {
                    StudentKrankenkasseMeldung = x,
                    XMLFile = KrankenkasseMeldungParser.GetMeldungKrankenkasse(x.XmlEingang, x.KrankenversichertenNummer),
                }).ToList();
            }
        }

        /// <summary>
        /// Reduces personal data on one record and returns true once saved. It returns false when
        /// the Id is unknown or when any exception occurs.
        /// </summary>
        public bool AnonymisiereMeldung(int idStudentKrankenkassenMeldung)
        {
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    var meldung = context.StudentKrankenkasseMeldungens.FirstOrDefault(x => x.StudentKrankenkasseMeldungId == idStudentKrankenkassenMeldung);
                    if (meldung != null)
                    {
                        // A first name of two or more characters keeps only its first letter, so a
                        // five-letter name becomes one letter. An empty or one-letter name stays
                        // as it is.
                        if (!String.IsNullOrEmpty(meldung.Vorname) && meldung.Vorname.Length > 1)
                        {
                            meldung.Vorname = meldung.Vorname.Substring(0, 1);
                        }
                        meldung.Geschlecht = "";
                        meldung.Geburtsdatum = "";
                        context.SaveChanges();
                        return true;
                    }
                    return false;

                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds and stores the outgoing reason-20 message on an existing record. It returns false
        /// without writing anything if the record or its fund is not found, or if the fund numbers
        /// do not agree.
        /// </summary>
        public bool CreateHochschuleMeldungGrund20(string vorname, string familienname, string vorsatzwort, string namenszusatz, string geschlecht, string krankenversichertennummer,
            DateTime geburtstag, string strasse, string hausnummer, string adresszusatz, string plz, string wohnort, string betriebsnummerKrankenkasse, string sachbearbeiter, int datensatzID,
            DateTime tagDerEinschreibung, DateTime beginnDesSemesters)
        {
            StudentKrankenkasseMeldungen meldung;
            // The fund list is loaded before the context is opened; both lookups below search it
            // by Betriebsnummer.
            var krankenkassen = BeitragsatzdateiParser.BeitragsatzdateiParser.GetKrankenkassen();
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                meldung = context.StudentKrankenkasseMeldungens.FirstOrDefault(x => x.StudentKrankenkasseMeldungId == datensatzID);
                var krankenkasse = meldung != null ? krankenkassen.Where(x => x.Betriebsnummer == meldung.BetriebsnummerKrankenkasse).FirstOrDefault() : null;
                // Four conditions must all hold: the record exists; its fund is in the list; the
                // fund's BetriebsnummerAbsender equals the record's Annahmestelle; and the
                // record's fund number equals the argument with spaces removed. For example, " 123
                // 456 78 " is compared as "12345678".
                if (meldung != null && krankenkasse != null && krankenkasse.BetriebsnummerAbsender == meldung.BetriebsnummerAnnahmestelle && meldung.BetriebsnummerKrankenkasse == betriebsnummerKrankenkasse.Trim().Replace(" ", ""))
                {
                    // The sequence number comes from a separate context and counts only rows of
                    // this Annahmestelle that already have outgoing XML. Saving this row with its
                    // number lets the next call continue from it.
                    var nextDateiOrdnerNummer = this.GetNextDateifolgenummer(meldung.BetriebsnummerKrankenkasse, meldung.BetriebsnummerAnnahmestelle);
                    // Zero-padded to six digits, so 42 becomes "000042"; values above 999999 keep
                    // all their digits.
                    var folgenNummer = nextDateiOrdnerNummer.ToString("000000");
                    var xml = SerializeHochschulmeldungToXmlDocument(MeldungHochschuleGenerator.CreateMeldungHochschule(vorname, familienname, vorsatzwort, namenszusatz, geschlecht, krankenversichertennummer,
                        geburtstag, strasse, hausnummer, adresszusatz, plz, wohnort, meldung.BetriebsnummerKrankenkasse, datensatzID,
                        tagDerEinschreibung, beginnDesSemesters, krankenkasse.BetriebsnummerAbsender, folgenNummer));
                    // The bytes use the same ISO-8859-1 encoding that the serializer declares in
                    // the XML header.
                    var bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(xml.OuterXml);
                    meldung.XmlAusgang = bytes;
                    meldung.MeldegrundAusgang = 20;
                    meldung.SachbearbeiterAusgang = sachbearbeiter;
                    meldung.BearbeitungDatumAusgang = System.DateTime.Now;
                    meldung.XmlAusgangDateiFolgenummer = nextDateiOrdnerNummer;

                    // True only when at least one row was written.
                    return context.SaveChanges() > 0;
                }
                return false;
            }


        }

        /// <summary>
        /// Builds and stores the outgoing reason-30 message. With a datensatzID it works on that
        /// existing record. Without one it creates a new record from the arguments, using the fund
        /// matched by the normalised Betriebsnummer.
        /// </summary>
        public bool CreateHochschuleMeldungGrund30(string vorname, string familienname, string vorsatzwort, string namenszusatz, string geschlecht, string krankenversichertennummer,
            DateTime geburtstag, string strasse, string hausnummer, string adresszusatz, string plz, string wohnort, string betriebsnummerKrankenkasse, string sachbearbeiter, int? datensatzID,
            DateTime tagDerExmatrikulation, DateTime endeDesStudiums, int? studid = null)
        {
            StudentKrankenkasseMeldungen meldung;
            var krankenkassen = BeitragsatzdateiParser.BeitragsatzdateiParser.GetKrankenkassen();
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                KrankenkasseModel krankenkasse = null;
                meldung = null;
                if (datensatzID != null)
                {
                    meldung = context.StudentKrankenkasseMeldungens.FirstOrDefault(x => x.StudentKrankenkasseMeldungId == datensatzID);
                    krankenkasse = meldung != null ? krankenkassen.Where(x => x.Betriebsnummer == meldung.BetriebsnummerKrankenkasse).FirstOrDefault() : null;
                }
                else
                {
                    // With no record to start from, the fund is found directly from the argument.
                    // If none matches, meldung stays null and the method returns false.
                    krankenkasse = krankenkassen.Where(x => x.Betriebsnummer == betriebsnummerKrankenkasse.Trim().Replace(" ", "")).FirstOrDefault();
                    if (krankenkasse != null)
                    {
                        // The new record takes its fund numbers from the matched fund, so the fund
                        // checks below always pass for it. The birth date is stored as text, for
                        // example "05.03.2001".
                        meldung = new StudentKrankenkasseMeldungen
                        {
                            BearbeitungDatumAusgang = DateTime.Now,
                            BetriebsnummerKrankenkasse = krankenkasse.Betriebsnummer,
                            BetriebsnummerAnnahmestelle = krankenkasse.BetriebsnummerAbsender,
                            Familienname = familienname,
                            Vorname = vorname,
                            Geburtsdatum = String.Format("{0:dd.MM.yyyy}", geburtstag),
                            Geschlecht = geschlecht,
                            Hausnummer = hausnummer,
                            MeldegrundAusgang = 30,
                            KrankenversichertenNummer = krankenversichertennummer,
                            Postleitzahl = plz,
                            Wohnort = wohnort,
                            Strasse = strasse,
                            SachbearbeiterAusgang = sachbearbeiter,
                            STUDID = studid
                        };
                    }
                }

                // Same four-part check as in CreateHochschuleMeldungGrund20, applied to either the
                // loaded or the newly built record.
                if (krankenkasse != null && meldung != null && krankenkasse.BetriebsnummerAbsender == meldung.BetriebsnummerAnnahmestelle && meldung.BetriebsnummerKrankenkasse == betriebsnummerKrankenkasse.Trim().Replace(" ", ""))
                {
                    var nextDateiOrdnerNummer = this.GetNextDateifolgenummer(meldung.BetriebsnummerKrankenkasse, meldung.BetriebsnummerAnnahmestelle);
                    var folgenNummer = nextDateiOrdnerNummer.ToString("000000");
                    // An Id of 0 means the record has not been inserted yet.
                    var neueMeldung = meldung.StudentKrankenkasseMeldungId == 0;
                    if (neueMeldung)
                    {
                        // Saved at once so that the database assigns the Id; that Id is then used
                        // as the record number in the generated message.
                        context.StudentKrankenkasseMeldungens.Add(meldung);
                        context.SaveChanges();
                    }
                    byte[] bytes;
                    try
                    {
                        // Generation or schema validation can throw here. Nothing of an existing
                        // record has been changed yet at this point.
                        var xml = SerializeHochschulmeldungToXmlDocument(MeldungHochschuleGenerator.CreateMeldungHochschuleEndeDesStudiums(vorname, familienname, vorsatzwort, namenszusatz, geschlecht, krankenversichertennummer,
                            geburtstag, strasse, hausnummer, adresszusatz, plz, wohnort, meldung.BetriebsnummerKrankenkasse, datensatzID != null ? datensatzID.Value : meldung.StudentKrankenkasseMeldungId,
                            tagDerExmatrikulation, endeDesStudiums, krankenkasse.BetriebsnummerAbsender, folgenNummer));
                        bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(xml.OuterXml);
                    }
                    catch
                    {
                        // A record inserted only for this message is deleted again before the
                        // exception is rethrown, so a failed attempt leaves no empty row behind.
                        if (neueMeldung)
                        {
                            context.StudentKrankenkasseMeldungens.Remove(meldung);
                            context.SaveChanges();
                        }
                        throw;
                    }
                    // Only after a successful build are the outgoing fields and the sequence
                    // number written and saved together.
                    meldung.XmlAusgang = bytes;
                    meldung.MeldegrundAusgang = 30;
                    meldung.SachbearbeiterAusgang = sachbearbeiter;
                    meldung.BearbeitungDatumAusgang = System.DateTime.Now;
                    meldung.KrankenversichertenNummer = krankenversichertennummer;
                    meldung.XmlAusgangDateiFolgenummer = nextDateiOrdnerNummer;
                    return context.SaveChanges() > 0;
                }
                return false;
            }


        }

        /// <summary>
        /// Performs the same checks and XML build as CreateHochschuleMeldungGrund20 but saves
        /// nothing. The caller supplies the sequence number, and the method returns the ISO-8859-1
        /// bytes, or null when the checks fail.
        /// </summary>
        public byte[] CreateHochschuleMeldungGrund20File(string vorname, string familienname, string vorsatzwort, string namenszusatz, string geschlecht, string krankenversichertennummer,
            DateTime geburtstag, string strasse, string hausnummer, string adresszusatz, string plz, string wohnort, string betriebsnummerKrankenkasse, string sachbearbeiter, int datensatzID,
            DateTime tagDerEinschreibung, DateTime beginnDesSemesters, int nextDateifolgeNummer)
        {
            StudentKrankenkasseMeldungen meldung;
            var krankenkassen = BeitragsatzdateiParser.BeitragsatzdateiParser.GetKrankenkassen();
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                meldung = context.StudentKrankenkasseMeldungens.FirstOrDefault(x => x.StudentKrankenkasseMeldungId == datensatzID);
                var krankenkasse = meldung != null ? krankenkassen.Where(x => x.Betriebsnummer == meldung.BetriebsnummerKrankenkasse).FirstOrDefault() : null;
                if (meldung != null && krankenkasse != null && krankenkasse.BetriebsnummerAbsender == meldung.BetriebsnummerAnnahmestelle && meldung.BetriebsnummerKrankenkasse == betriebsnummerKrankenkasse.Trim().Replace(" ", ""))
                {
                    var folgenNummer = nextDateifolgeNummer.ToString("000000");
                    var xml = SerializeHochschulmeldungToXmlDocument(MeldungHochschuleGenerator.CreateMeldungHochschule(vorname, familienname, vorsatzwort, namenszusatz, geschlecht, krankenversichertennummer,
                        geburtstag, strasse, hausnummer, adresszusatz, plz, wohnort, meldung.BetriebsnummerKrankenkasse, datensatzID,
                        tagDerEinschreibung, beginnDesSemesters, krankenkasse.BetriebsnummerAbsender, folgenNummer));
                    return Encoding.GetEncoding("ISO-8859-1").GetBytes(xml.OuterXml);
                }
                return null;
            }


        }

        /// <summary>
        /// Returns one more than the highest file sequence number among rows of this Annahmestelle
        /// that have outgoing XML. If there are none it returns 1; for example, a highest value of
        /// 41 gives 42.
        /// </summary>
        public int GetNextDateifolgenummer(string betriebsnummerkrankenkasse, string annahmeStelle)
        {
            using (var context = a1VerwaltungContextFactory.CreateDbContext())
            {
                context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
                // Any() is checked first because Max over an empty set of non-nullable ints would
                // throw.
                if (context.StudentKrankenkasseMeldungens.Any(x => x.XmlAusgang != null && x.XmlAusgangDateiFolgenummer.HasValue && x.BetriebsnummerAnnahmestelle == annahmeStelle))
                {
                    return context.StudentKrankenkasseMeldungens.Where(x => x.XmlAusgang != null && x.XmlAusgangDateiFolgenummer.HasValue && x.BetriebsnummerAnnahmestelle == annahmeStelle).Max(x => x.XmlAusgangDateiFolgenummer ?? 0) + 1;

                }
                return 1;
            }
        }

        /// <summary>
        /// Links a record to a student Id. It returns false when the record is missing or saving
        /// throws.
        /// </summary>
        public bool UpdateStudentZuordnung(int idStudentKrankenkassenMeldung, int studid)
        {
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    var meldung = context.StudentKrankenkasseMeldungens.FirstOrDefault(x => x.StudentKrankenkasseMeldungId == idStudentKrankenkassenMeldung);
                    if (meldung != null)
                    {
                        meldung.STUDID = studid;
                        context.SaveChanges();
                        return true;
                    }
                    return false;

                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Marks an incoming record as processed with the current time and clerk.
        /// </summary>
        public bool SetBearbeitet(int idStudentKrankenkassenMeldung, string sachbearbeiter)
        {
            try
            {
                using (var context = a1VerwaltungContextFactory.CreateDbContext())
                {
                    var meldung = context.StudentKrankenkasseMeldungens.FirstOrDefault(x => x.StudentKrankenkasseMeldungId == idStudentKrankenkassenMeldung);
                    // A record counts only once a student is assigned (STUDID above 0), so
                    // UpdateStudentZuordnung has to run first.
                    if (meldung != null && meldung.STUDID > 0)
                    {
                        meldung.BearbeitungDatumEingang = DateTime.Now;
                        meldung.SachbearbeiterEingang = sachbearbeiter;
                        context.SaveChanges();
                        return true;
                    }
                    return false;

                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Serializes the message to an in-memory ISO-8859-1 XML text. It then reads the text back
        /// through a schema-validating reader into an XmlDocument. No validation event handler is
        /// set, so a schema error throws during Load instead of returning a document.
        /// </summary>
        public static XmlDocument SerializeHochschulmeldungToXmlDocument(HSTOKV input)
        {
            XmlSerializer ser = new XmlSerializer(input.GetType());
            Encoding encoding = Encoding.GetEncoding("ISO-8859-1");



            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = false;
            settings.Encoding = encoding;


            XmlDocument xml = null;
            using (MemoryStream memStm = new MemoryStream())
            {
                // The writer is disposed before the stream is read, which flushes all output into
                // the stream; it leaves the MemoryStream itself open.
                using (XmlWriter xmlWriter = XmlWriter.Create(memStm, settings))
                {
                    ser.Serialize(xmlWriter, input);
                }

                // Rewinds to the start, since writing left the position at the end.
                memStm.Position = 0;

                XmlReaderSettings settings2 = new XmlReaderSettings();


                var assembly = Assembly.GetExecutingAssembly();

                // The three schemas are embedded resources of this assembly and are read from it
                // by their full resource names.
                using (Stream schemaStream = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd"))
                using (Stream schemaStream2 = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Hochschulen.xsd"))
                using (Stream schemaStream3 = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.HS_Header_HSTOKV.xsd"))
                {
                    // Die XSDs öffnen und in die internen Schemaliste stecken
                    XmlSchema sc = XmlSchema.Read(schemaStream, null);
                    XmlSchema sc2 = XmlSchema.Read(schemaStream2, null);
                    XmlSchema sc3 = XmlSchema.Read(schemaStream3, null);

                    // Den Namespace setzen im Code. Dann braucht es im import Tag für den Namespace kein Attribut mehr
                    sc.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
                    sc2.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01";
                    sc3.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0";

                    settings2.Schemas.Add(sc);
                    settings2.Schemas.Add(sc2);
                    settings2.Schemas.Add(sc3);
                    // Validation follows the three schemas added above.
                    settings2.ValidationType = ValidationType.Schema;

                    // WhiteSpaces ignorieren
                    settings2.IgnoreWhitespace = true;

                    // Loading through this reader validates the document and drops the whitespace
                    // added by Indent, so the returned OuterXml is not indented.
                    using (XmlReader xmlReader = XmlReader.Create(memStm, settings2))
                    {
                        xml = new XmlDocument();
                        xml.Load(xmlReader);
                    }
                }
            }

            return xml;
        }
    }
}
