/*
 * Deserializes an XML resource embedded in this assembly into Beitragssatzdatei and flattens its
 * current ADR entries into KrankenkasseModel rows. GetKrankenkassen reparses the whole resource on
 * every call, since nothing is cached.
 */
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser
{
    public class BeitragsatzdateiParser
    {
        public static Beitragssatzdatei GetBeitragsatzdatei()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Beitragssatzdatei));
            XmlReaderSettings readerSettigns = new XmlReaderSettings()
            {
                ValidationType = ValidationType.Schema,
            };

            // Must match the manifest resource name exactly; otherwise GetManifestResourceStream
            // returns null and the StreamReader constructor throws ArgumentNullException.
            string resource = $"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.BeitragsatzdateiParser.beitragsatzdatei.xml";


            // Get the current assembly.
            Assembly _assembly;

            _assembly = Assembly.GetExecutingAssembly();
            using Stream stream = _assembly.GetManifestResourceStream(resource);
            string result = string.Empty;
           

            using StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("ISO-8859-1"));
            {
                string myContent = sr.ReadToEnd();
                // xml to object using XmlSerializer
                using (TextReader reader = new StringReader(myContent))
                {
                    return (Beitragssatzdatei)serializer.Deserialize(reader);
                }
            }

        }

        /// <summary>
        /// Keeps ADR entries whose gueltig_bis and nachfolge_bn are both null or empty, and takes
        /// the sender number from the DFUE entry with the latest letzte_aenderung. OrderBy sorts
        /// ascending, so Last picks the later of two dates, or the later entry in document order on
        /// a tie. An ADR with no DFUE makes Last throw InvalidOperationException, and
        /// DateTime.Parse uses the current culture.
        /// </summary>
        public static List<KrankenkasseModel> GetKrankenkassen()
        {
            // GET LIST

            return GetBeitragsatzdatei().ADR
                                        .Where(x => string.IsNullOrEmpty(x.Gueltig_bis))
                                        .Where(x => string.IsNullOrEmpty(x.Nachfolge_bn))
                                        .ToList()
            .Select(x => new KrankenkasseModel()
            {
                Betriebsnummer = x.Bn,
                BetriebsnummerAbsender = x.DFUE.OrderBy(a => DateTime.Parse(a.Letzte_aenderung)).Last().DAVBN.Bn,
                Bezeichnung = x.Kurzbezeichnung
            }).ToList();
        }

    }

    public class KrankenkasseModel
    {
        public string Betriebsnummer { get; set; }
        public string BetriebsnummerAbsender { get; set; }
        public string Bezeichnung { get; set; }
    }
}
