/*
 * Builds a Meldung_Krankenkassen with Meldegrund_10_Versicherungsstatus set to "1" and returns it
 * directly, without an HSTOKV envelope. Every student field is copied as given: there is no
 * ISO-8859-1 round trip, no street cut and no blank check. As a result, the Vorsatzwort,
 * Namenszusatz and KVNR objects are always created, even when their text is null.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels;
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator
{
	public class MeldungKrankenkasseGenerator
	{		

		/// <summary>
		/// Unlike the university builders, this method takes datensatzID as a string and writes it
		/// verbatim. It also never drops the KVNR, so an empty or X000000-prefixed number is stored
		/// as is.
		/// </summary>
		public static Meldung_Krankenkassen CreateMeldungKrankenkasse(string vorname, string nachname, string vorsatzwort, string namenszusatz, string geschlecht, string kvnr, DateTime geburtstag,
			string strasse, string hausnummer, string adresszusatz, string plz, string wohnort, string betriebsnummerKrankenkasse, string datensatzID)
		{
			// Create the main object
			var meldung = new Meldung_Krankenkassen();

			// Initialize and set properties for Angaben_Student
			meldung.Angaben_Student = new Angaben_Student
			{
				Anschrift = new Anschrift(),
				Familienname = new Familienname(),
				Geburtsdatum = new Geburtsdatum(),
				Geschlecht = new Geschlecht(),
				KVNR = new KVNR(),
				Namenszusatz = new Namenszusatz(),
				Vorname = new Vorname(),
				Vorsatzwort = new Vorsatzwort()
			};

			meldung.Angaben_Student.Familienname.Text = nachname;
			meldung.Angaben_Student.Vorname.Text = vorname;
			meldung.Angaben_Student.Vorsatzwort.Text = vorsatzwort;
			meldung.Angaben_Student.Namenszusatz.Text = namenszusatz;
			meldung.Angaben_Student.Geschlecht.Text = geschlecht;
			meldung.Angaben_Student.Geburtsdatum.Text = geburtstag.ToString("yyyy-MM-dd");
			meldung.Angaben_Student.KVNR.Text = kvnr;
			meldung.Angaben_Student.Anschrift.Strasse = strasse;
			meldung.Angaben_Student.Anschrift.Hausnummer = hausnummer;
			meldung.Angaben_Student.Anschrift.Adresszusatz = adresszusatz;
			meldung.Angaben_Student.Anschrift.Postleitzahl = plz;
			meldung.Angaben_Student.Anschrift.Wohnort = wohnort;

			// This is the same version literal that the university reports use.
			meldung.Versionsnummer = "1.0.0";

			// Initialize and set properties for Kommunikationsdaten
			meldung.Kommunikationsdaten = new Kommunikationsdaten
			{
				Absendernummer_Dienstleister = new Absendernummer_Dienstleister(),
				Absendernummer_Hochschule = new Absendernummer_Hochschule(),
				Betriebsnummer_Krankenkasse = new Betriebsnummer_Krankenkasse(),
				Datensatz_ID = new Datensatz_ID(),
				Datum_Erstellung = new Datum_Erstellung()
			};

			// The creation time is UTC in the sortable "s" format, without a zone suffix.
			meldung.Kommunikationsdaten.Datum_Erstellung.Text = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			meldung.Kommunikationsdaten.Betriebsnummer_Krankenkasse.Text = betriebsnummerKrankenkasse;
			// The sender numbers are fixed values.
			meldung.Kommunikationsdaten.Absendernummer_Hochschule.Text = "H1324567";
			// Both sender fields get one shared literal, which differs from the literals
			// MeldungHochschuleGenerator writes.
			meldung.Kommunikationsdaten.Absendernummer_Dienstleister.Text = "H1324567";
			meldung.Kommunikationsdaten.Datensatz_ID.Text = datensatzID;

			// The reason here is a plain string, not an object like the reason blocks of the
			// university reports.
			meldung.Meldegrund_10_Versicherungsstatus = "1";

			return meldung;
		}

	}
}
