/*
 * Reads health-insurer notification XML from a file path or a byte buffer and turns it into
 * serializer model objects: the KVTOHS header, Meldung_Krankenkassen messages, or a plain
 * XmlDocument. Every public method takes the same steps. It loads XSD schemas embedded in the
 * assembly, gives each a fixed target namespace, puts them into one XmlReaderSettings with schema
 * validation on, and reads through a validating XmlReader. The buffer methods that handle
 * Meldung_Krankenkassen scan for matching elements and deserialize each one as a subtree, so one
 * buffer can yield several messages. No state is shared, and each call loads the schemas anew.
 * Most buffer readers return null on any failure, while the file readers and the buffer header
 * reader let exceptions reach the caller.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels;
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.KVTOHS;
using Meldung_Krankenkassen = lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels.Meldung_Krankenkassen;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungParser;
/// <summary>
/// Holds only static methods and no fields, so calls share nothing and may come in any order.
/// </summary>
public class KrankenkasseMeldungParser {

    /// <summary>
    /// Liest den Standardheader einer Meldung der Krankenkasse ein.
    /// </summary>
    /// <param name="filepath">Ablageort auf dem Filesystem</param>
    /// <returns></returns>
    public static KVTOHS ReadKrankenkasseHeader(string filepath) {
        // The serializer's root type decides which top-level element Deserialize accepts. A
        // document whose root does not map to KVTOHS fails with an InvalidOperationException,
        // which this method passes on to the caller.
        XmlSerializer x = new(typeof(KVTOHS));
        XmlReaderSettings settings = new();
        // Each schema comes from a resource embedded in this assembly and is found by its exact
        // name. GetManifestResourceStream returns null when no resource has that name, so moving
        // or renaming an XSD file means changing these strings in every method.
        Assembly asm = Assembly.GetExecutingAssembly();
        using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
        using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");
        using Stream kvtohs_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.KV_Header_KVTOHS.xsd");

        // With null as the event handler, an error inside an embedded XSD is thrown as an
        // exception instead of being reported through a callback.
        XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
        XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
        XmlSchema kvtohs = XmlSchema.Read(kvtohs_stream, null);
        // Each schema gets its target namespace explicitly before it is added, and the set
        // registers it under that namespace. An element in the input must carry one of these
        // namespaces for the validator to find its declaration.
        basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
        meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";
        kvtohs.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01";

        // All three schemas go into one set, so elements from any of the three namespaces are
        // validated in one pass of the same reader.
        settings.Schemas.Add(basistypen);
        settings.Schemas.Add(meldungv24);
        settings.Schemas.Add(kvtohs);
        // Schema validation is on and the settings have no ValidationEventHandler, so a validation
        // error is thrown as the reader reaches the offending node. The serializer wraps it in an
        // InvalidOperationException, and deserializing stops at the first invalid part.
        settings.ValidationType = ValidationType.Schema;

        using XmlReader xmlreader = XmlReader.Create(filepath, settings);

        // Deserialize reads the whole root element through the validating reader, so the full
        // document is checked before the header object comes back.
        var x_krankenkassemeldung = (KVTOHS)x.Deserialize(xmlreader);

        return x_krankenkassemeldung;
    }

    /// <summary>
    /// Liest den Standardheader einer Meldung der Krankenkasse als Bytepuffer ein.
    /// </summary>
    /// <param name="buffer">Pufferinhalt einer Meldung</param>
    /// <returns></returns>
    public static KVTOHS ReadKrankenkasseHeader(byte[] buffer) {
        // Same steps as the file overload, reading from the caller's bytes instead. There is no
        // catch here either, so invalid or unreadable data throws to the caller.
        XmlSerializer x = new(typeof(KVTOHS));
        XmlReaderSettings settings = new();
        Assembly asm = Assembly.GetExecutingAssembly();
        using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
        using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");
        using Stream kvtohs_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.KV_Header_KVTOHS.xsd");

        XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
        XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
        XmlSchema kvtohs = XmlSchema.Read(kvtohs_stream, null);
        basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
        meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";
        kvtohs.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01";

        settings.Schemas.Add(basistypen);
        settings.Schemas.Add(meldungv24);
        settings.Schemas.Add(kvtohs);
        settings.ValidationType = ValidationType.Schema;

        using MemoryStream ms = new(buffer);
        using XmlReader xmlreader = XmlReader.Create(ms, settings);

        var x_krankenkassemeldung = (KVTOHS)x.Deserialize(xmlreader);

        return x_krankenkassemeldung;
    }

    /// <summary>
    /// Lsst eine Meldung der Krankenkasse ein
    /// </summary>
    /// <param name="filepath">Ablageort im Filesystem</param>
    /// <returns></returns>
    public static Meldung_Krankenkassen GetMeldungKrankenkasse(string filepath) {
        // Only the base-types and message schemas are registered here, without the KVTOHS schema
        // the buffer overloads add. Because the serializer is built for Meldung_Krankenkassen, the
        // document root must map to that type.
        XmlSerializer x = new(typeof(Meldung_Krankenkassen));
        XmlReaderSettings settings = new();
        Assembly asm = Assembly.GetExecutingAssembly();
        using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
        using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");

        XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
        XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
        basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
        meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";

        settings.Schemas.Add(basistypen);
        settings.Schemas.Add(meldungv24);
        settings.ValidationType = ValidationType.Schema;

        using XmlReader xmlreader = XmlReader.Create(filepath, settings);

        // The file is read as a single message. Any schema, I/O or serializer error propagates to
        // the caller, unlike the buffer overloads that return null.
        var x_krankenkassemeldung = (Meldung_Krankenkassen)x.Deserialize(xmlreader);

        return x_krankenkassemeldung;
    }


    /// <summary>
    /// Liest alle Mewldungen der Krankenkasse aus einem Bytepuffer aus.
    /// </summary>
    /// <param name="buffer">Bytepuffer zum Einlesen der Meldungen</param>
    /// <returns></returns>
    public static List<Meldung_Krankenkassen> GetAllMeldungenKrankenkasse(byte[] buffer) {
        // Everything from loading the schemas to deserializing sits inside this try. A malformed
        // buffer or one invalid message therefore makes the method return null. An empty list
        // means the XML was read but held no Meldung_Krankenkassen element.
        try {
            XmlSerializer x = new(typeof(Meldung_Krankenkassen));
            XmlReaderSettings settings = new();
            Assembly asm = Assembly.GetExecutingAssembly();
            using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
            using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");
            using Stream kvtohs_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.KV_Header_KVTOHS.xsd");

            XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
            XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
            XmlSchema kvtohs = XmlSchema.Read(kvtohs_stream, null);
            basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
            meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";
            kvtohs.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01";

            settings.Schemas.Add(basistypen);
            settings.Schemas.Add(meldungv24);
            settings.Schemas.Add(kvtohs);
            settings.ValidationType = ValidationType.Schema;

            using MemoryStream ms = new(buffer);
            List<Meldung_Krankenkassen> list_krankenkassemeldung = [];

            using (XmlReader xmlreader = XmlReader.Create(ms, settings)) {
                // ReadToFollowing jumps to the next element with this local name and namespace, at
                // any depth later in the document, and returns false at the end, which ends the
                // loop. Elements with the same local name in another namespace are skipped.
                while (xmlreader.ReadToFollowing("Meldung_Krankenkassen", "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")) {
                    using XmlReader oneNode = xmlreader.ReadSubtree();

                    // The subtree reader exposes only the current message, so Deserialize cannot
                    // read past it. Disposing it at the end of the iteration leaves the outer
                    // reader on that message's end tag, where the next ReadToFollowing continues.
                    // For example, a buffer holding three messages yields a list of three in
                    // document order.
                    list_krankenkassemeldung.Add((Meldung_Krankenkassen)x.Deserialize(oneNode));
                }
            }
            return list_krankenkassemeldung.ToList();
        } catch (Exception) {
            // Validation is streaming, so an error in the third of three messages is thrown after
            // two have already been added. Those two are discarded and the caller only sees null.
            return null;
        }
    }

    /// <summary>
    /// Liest alle Meldungen dessen angegebene Krankenkassen Versichertennummer sich aus dem Buffer befindet ein.
    /// </summary>
    /// <param name="buffer">Bytepuffer aus welchem die Meldungne ausgelesen werden sollen</param>
    /// <param name="kvnr">KVNR nach der gesucht werden sollen.</param>
    /// <returns></returns>
    public static List<Meldung_Krankenkassen> GetMeldungenKrankenkasse(byte[] buffer, string kvnr) {
        try {
            XmlSerializer x = new(typeof(Meldung_Krankenkassen));
            XmlReaderSettings settings = new();
            Assembly asm = Assembly.GetExecutingAssembly();
            using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
            using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");
            using Stream kvtohs_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.KV_Header_KVTOHS.xsd");

            XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
            XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
            XmlSchema kvtohs = XmlSchema.Read(kvtohs_stream, null);
            basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
            meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";
            kvtohs.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01";

            settings.Schemas.Add(basistypen);
            settings.Schemas.Add(meldungv24);
            settings.Schemas.Add(kvtohs);
            settings.ValidationType = ValidationType.Schema;

            using MemoryStream ms = new(buffer);
            List<Meldung_Krankenkassen> list_krankenkassemeldung = [];
            using (XmlReader xmlreader = XmlReader.Create(ms, settings)) {
                while (xmlreader.ReadToFollowing("Meldung_Krankenkassen", "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")) {
                    using XmlReader oneNode = xmlreader.ReadSubtree();

                    list_krankenkassemeldung.Add((Meldung_Krankenkassen)x.Deserialize(oneNode));
                }
            }
            // Filtering runs after every message has been read, so one invalid message anywhere
            // still yields null. The comparison on KVNR.Text is exact and case-sensitive: with
            // KVNR values A, B and A, a search for A returns the first and third messages, and a
            // search for C returns an empty list. If any message lacks Angaben_Student or KVNR,
            // the member access throws and the catch returns null for the whole call.
            return list_krankenkassemeldung.Where(x => x.Angaben_Student.KVNR.Text == kvnr).ToList();
        } catch (Exception) {
            return null;
        }
    }


    /// <summary>
    /// Reads all messages from the buffer as GetMeldungenKrankenkasse does, but returns only the
    /// first whose KVNR.Text equals kvnr, or null when none does. Null also comes back on any read,
    /// validation or deserialization error, so the result alone does not tell a missing match from
    /// a failure.
    /// </summary>
    public static Meldung_Krankenkassen GetMeldungKrankenkasse(byte[] buffer, string kvnr) {
        try {
            XmlSerializer x = new(typeof(Meldung_Krankenkassen));
            XmlReaderSettings settings = new();
            Assembly asm = Assembly.GetExecutingAssembly();
            using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
            using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");
            using Stream kvtohs_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.KV_Header_KVTOHS.xsd");

            XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
            XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
            XmlSchema kvtohs = XmlSchema.Read(kvtohs_stream, null);
            basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
            meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";
            kvtohs.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01";

            settings.Schemas.Add(basistypen);
            settings.Schemas.Add(meldungv24);
            settings.Schemas.Add(kvtohs);
            settings.ValidationType = ValidationType.Schema;

            using MemoryStream ms = new(buffer);
            List<Meldung_Krankenkassen> list_krankenkassemeldung = [];
            using (XmlReader xmlreader = XmlReader.Create(ms, settings)) {
                while (xmlreader.ReadToFollowing("Meldung_Krankenkassen", "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01")) {
                    using XmlReader oneNode = xmlreader.ReadSubtree();

                    list_krankenkassemeldung.Add((Meldung_Krankenkassen)x.Deserialize(oneNode));
                }
            }
            // FirstOrDefault stops at the first match in document order: with KVNR values A, B and
            // A, a search for A returns only the first message.
            return list_krankenkassemeldung.FirstOrDefault(x => x.Angaben_Student.KVNR.Text == kvnr);

        } catch {
            return null;
        }
    }
    /// <summary>
    /// Ließt den Inhalt einer Byte Datei ein. Wird verwendet nach dem Download auf A1
    /// </summary>
    /// <param name="buffer">Bytearray aus welchem die Meldungne ausgelesen werden sollen</param>
    /// <returns></returns>
    public static Meldung_Krankenkassen GetMeldungKrankenkasse(byte[] buffer) {
        try {
            XmlSerializer x = new(typeof(Meldung_Krankenkassen));
            XmlReaderSettings settings = new();
            Assembly asm = Assembly.GetExecutingAssembly();
            using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
            using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");
            using Stream kvtohs_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.KV_Header_KVTOHS.xsd");

            XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
            XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
            XmlSchema kvtohs = XmlSchema.Read(kvtohs_stream, null);
            basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
            meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";
            kvtohs.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/KVTOHS/01";

            settings.Schemas.Add(basistypen);
            settings.Schemas.Add(meldungv24);
            settings.Schemas.Add(kvtohs);
            settings.ValidationType = ValidationType.Schema;

            using MemoryStream ms = new(buffer);
            using XmlReader xmlreader = XmlReader.Create(ms, settings);

            // When no matching element exists, the reader ends at end of file. ReadSubtree then
            // throws because the reader is not on an element, and the catch turns that into null.
            xmlreader.ReadToFollowing("Meldung_Krankenkassen", "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01");
            using XmlReader oneNode = xmlreader.ReadSubtree();

            // Only this first message is deserialized and validated. Returning disposes both
            // readers without reading the rest of the buffer, so later messages, valid or not, do
            // not affect the result.
            return (Meldung_Krankenkassen)x.Deserialize(oneNode);

        } catch {
            return null;
        }
    }

    /// <summary>
    /// Liest eine Meldung der Krankenkasse als XML Meldung ein.
    /// </summary>
    /// <param name="filepath">Ablageort im Filesystem</param>
    /// <returns></returns>
    public static XmlDocument GetMeldungKrankenkasseXMLDocument(string filepath) {
        XmlSerializer x = new(typeof(Meldung_Krankenkassen));
        XmlReaderSettings settings = new();
        Assembly asm = Assembly.GetExecutingAssembly();
        using Stream basistypen_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Basistypen.xsd");
        using Stream meldungv24_stream = asm.GetManifestResourceStream($"lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.Schema.Meldung_Krankenkassen.xsd");

        XmlSchema basistypen = XmlSchema.Read(basistypen_stream, null);
        XmlSchema meldungv24 = XmlSchema.Read(meldungv24_stream, null);
        basistypen.TargetNamespace = "http://www.gkv-datenaustausch.de/Grundsaetze_Technik/XML/Basistypen";
        meldungv24.TargetNamespace = "http://www.gkv-datenaustausch.de/XMLSchema/Meldung_Krankenkassen/01";

        settings.Schemas.Add(basistypen);
        settings.Schemas.Add(meldungv24);
        // As in the file overload of GetMeldungKrankenkasse, only the base-types and message
        // schemas are registered, so the same namespaces are recognised for the loaded document.
        settings.ValidationType = ValidationType.Schema;

        using XmlReader xmlreader = XmlReader.Create(filepath, settings);
        XmlDocument xml = new();
        // Load pulls the entire document through the validating reader, so an invalid file throws
        // before any XmlDocument is returned, and nothing here catches it. The result holds the
        // whole file rather than a single message element.
        xml.Load(xmlreader);
        return xml;

    }

}
