/*
 * Reads notification XML from a file path or a byte array and validates it against XSD schemas
 * embedded as resources in this assembly. Every method repeats one sequence: open the schema
 * resources, parse each into an XmlSchema, assign its target namespace, add it to one
 * XmlReaderSettings with schema validation on, then read through a validating XmlReader. The
 * HSTOKV header methods register three schemas and deserialize into HSTOKV; the other two register
 * two schemas and return either a Meldung_Hochschulen object or an XmlDocument. The methods are
 * static and share no state, so each call rebuilds its schema set.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.HochschuleMeldungModels;
using Meldung_Hochschulen = lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header.Meldung_Hochschulen;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System.IO;

using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungParser
{
    public class MeldungHochschuleParser
    {
        /// <summary>
        /// No ValidationEventHandler is attached, so a schema violation stops reading and reaches
        /// the caller as an InvalidOperationException from Deserialize that wraps the validation
        /// error.
        /// </summary>
        public static HSTOKV GetMeldungHochschuleHeader(string filepath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(HSTOKV));
            XmlReaderSettings settings = new XmlReaderSettings();

            var assembly = Assembly.GetExecutingAssembly();
            // Names must match the embedded resource names exactly; GetManifestResourceStream
            // returns null when a name is not found.
            using (Stream readStreamSchemaBasistyp = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd"))
            {
                using (Stream readStreamSchemaHochschulMeldung = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Hochschulen.xsd"))
                {
                    using (Stream readStreamSchemaHeaderHSTOKV = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.HS_Header_HSTOKV.xsd"))
                    {
                        // With a null handler, XmlSchema.Read throws on a malformed schema instead
                        // of reporting it.
                        System.Xml.Schema.XmlSchema schemaBasi = System.Xml.Schema.XmlSchema.Read(readStreamSchemaBasistyp, null);
                        System.Xml.Schema.XmlSchema schemaDBA = System.Xml.Schema.XmlSchema.Read(readStreamSchemaHochschulMeldung, null);
                        System.Xml.Schema.XmlSchema schemaHSTOKV = System.Xml.Schema.XmlSchema.Read(readStreamSchemaHeaderHSTOKV, null);

                        // Target namespaces are set after parsing, so the schema set registers
                        // each schema under these namespaces; elements are validated only against
                        // the schema whose namespace matches theirs.
                        schemaBasi.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
                        schemaDBA.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01";
                        schemaHSTOKV.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0";

                        settings.Schemas.Add(schemaBasi);
                        settings.Schemas.Add(schemaDBA);
                        settings.Schemas.Add(schemaHSTOKV);
                        // Without this the reader would not validate at all, even with schemas
                        // added.
                        settings.ValidationType = ValidationType.Schema;

                        // Deserialization finishes while the reader is open, so it only has to
                        // live until the return.
                        using (XmlReader reader = XmlReader.Create(filepath, settings))
                        {
                            return (HSTOKV)serializer.Deserialize(reader);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same validation and deserialization as the path overload, for header XML already held in
        /// memory.
        /// </summary>
        public static HSTOKV GetMeldungHochschuleHeader(byte[] buffer)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(HSTOKV));
            XmlReaderSettings settings = new XmlReaderSettings();

            var assembly = Assembly.GetExecutingAssembly();
            using (Stream readStreamSchemaBasistyp = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd"))
            {
                using (Stream readStreamSchemaHochschulMeldung = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Hochschulen.xsd"))
                {
                    using (Stream readStreamSchemaHeaderHSTOKV = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.HS_Header_HSTOKV.xsd"))
                    {
                        System.Xml.Schema.XmlSchema schemaBasi = System.Xml.Schema.XmlSchema.Read(readStreamSchemaBasistyp, null);
                        System.Xml.Schema.XmlSchema schemaDBA = System.Xml.Schema.XmlSchema.Read(readStreamSchemaHochschulMeldung, null);
                        System.Xml.Schema.XmlSchema schemaHSTOKV = System.Xml.Schema.XmlSchema.Read(readStreamSchemaHeaderHSTOKV, null);

                        schemaBasi.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
                        schemaDBA.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01";
                        schemaHSTOKV.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/HSTOKV/1.0";

                        settings.Schemas.Add(schemaBasi);
                        settings.Schemas.Add(schemaDBA);
                        settings.Schemas.Add(schemaHSTOKV);
                        settings.ValidationType = ValidationType.Schema;


                        // The MemoryStream reads straight from the array; XmlReader.Create then
                        // detects the encoding from the bytes, for instance from a byte order mark
                        // or the XML declaration.
                        using (MemoryStream ms = new MemoryStream(buffer))
                        {
                            using (XmlReader reader = XmlReader.Create(ms, settings))
                            {
                                return (HSTOKV)serializer.Deserialize(reader);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only the Basistypen and Meldung_Hochschulen schemas are registered here, and the result
        /// is the Meldung_Hochschulen type chosen by the alias above.
        /// </summary>
        public static Meldung_Hochschulen GetMeldungHochschule(string filepath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Meldung_Hochschulen));
            XmlReaderSettings settings = new XmlReaderSettings();

            var assembly = Assembly.GetExecutingAssembly();
            using (Stream readStreamSchemaBasistyp = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd"))
            {
                using (Stream readStreamSchemaHochschulMeldung = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Hochschulen.xsd"))
                {
                    System.Xml.Schema.XmlSchema schemaBasi = System.Xml.Schema.XmlSchema.Read(readStreamSchemaBasistyp, null);
                    System.Xml.Schema.XmlSchema schemaDBA = System.Xml.Schema.XmlSchema.Read(readStreamSchemaHochschulMeldung, null);

                    schemaBasi.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
                    schemaDBA.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01";

                    settings.Schemas.Add(schemaBasi);
                    settings.Schemas.Add(schemaDBA);
                    settings.ValidationType = ValidationType.Schema;

                    using (XmlReader reader = XmlReader.Create(filepath, settings))
                    {
                        return (Meldung_Hochschulen)serializer.Deserialize(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Validates like GetMeldungHochschule but returns an XmlDocument, so callers can walk the
        /// nodes without binding them to the Meldung_Hochschulen classes.
        /// </summary>
        public static XmlDocument GetMeldungHochschuleXMLDocument(string filepath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Meldung_Hochschulen));
            XmlReaderSettings settings = new XmlReaderSettings();

            var assembly = Assembly.GetExecutingAssembly();
            using (Stream readStreamSchemaBasistyp = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd"))
            {
                using (Stream readStreamSchemaHochschulMeldung = assembly.GetManifestResourceStream("lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Hochschulen.xsd"))
                {
                    System.Xml.Schema.XmlSchema schemaBasi = System.Xml.Schema.XmlSchema.Read(readStreamSchemaBasistyp, null);
                    System.Xml.Schema.XmlSchema schemaDBA = System.Xml.Schema.XmlSchema.Read(readStreamSchemaHochschulMeldung, null);

                    schemaBasi.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
                    schemaDBA.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Hochschulen/01";

                    settings.Schemas.Add(schemaBasi);
                    settings.Schemas.Add(schemaDBA);
                    settings.ValidationType = ValidationType.Schema;

                    using (XmlReader reader = XmlReader.Create(filepath, settings))
                    {
                        XmlDocument xmlDoc=new XmlDocument();
                        // Load consumes the whole validating reader, so validation is complete
                        // here and the returned document no longer needs the reader that is
                        // disposed on return.
                        xmlDoc.Load(reader);
                        return xmlDoc;
                    }
                }
            }
        }


    }
}
