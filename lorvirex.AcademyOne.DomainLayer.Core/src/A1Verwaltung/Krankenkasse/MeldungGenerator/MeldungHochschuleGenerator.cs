/*
 * Builds a complete HSTOKV transmission that carries one Meldung_Hochschulen, with either a
 * Meldegrund 20 block or a Meldegrund 30 block. Each public method first fills the student data
 * and the Kommunikationsdaten of the report, then adds the reason block. It then wraps the report
 * in an HSTOKV whose header holds the Vorlaufsatz and whose body list holds that single report.
 * GetValidISOString is the shared helper that forces text into the ISO-8859-1 range. The street
 * always passes through it and is then cut to 33 characters. The class keeps no state, and each
 * call reads the clock for its own creation stamps.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator.Header;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.MeldungGenerator
{
	public static class MeldungHochschuleGenerator
	{
		/// <summary>
		/// Encodes the text to ISO-8859-1 and decodes the bytes back. Characters outside that set
		/// become the encoder's replacement character ('?' with the default fallback), while
		/// Latin-1 letters such as ü or é survive. For example, "Łódź" comes back as "?ód?".
		/// </summary>
		private static string GetValidISOString(string input)
		{
			// Null is returned as null, because GetBytes would throw on a null string.
			if (input == null)
			{
				return null;
			}
			var isoEncoding = Encoding.GetEncoding("ISO-8859-1");
			var bytes = isoEncoding.GetBytes(input);
			return isoEncoding.GetString(bytes);
		}

		/// <summary>
		/// Surname, first name and Namenszusatz go through the ISO-8859-1 round trip. Vorsatzwort,
		/// Geschlecht, house number, Adresszusatz, postcode and town are copied as given. Every
		/// DateTime is written as yyyy-MM-dd, and the int datensatzID is written as its decimal
		/// string.
		/// </summary>
		public static HSTOKV CreateMeldungHochschule(string vorname, string familienname, string vorsatzwort,
			string namenszusatz, string geschlecht, string Krankenversichertennummer, DateTime geburtstag, string strasse,
			string hausnummer, string adresszusatz, string plz, string wohnort, string betriebsnummerKrankenkasse,
			int datensatzID, DateTime tagDerEinschreibung, DateTime beginnDesSemesters, string betriebsnummerEmpfaenger, string dateifolgenummer)
		{
			
			// Create the main object
			var meldung = new Meldung_Hochschulen();

			// Initialize and set properties for Angaben_Student
			meldung.Angaben_Student = new Angaben_Student
			{
				Anschrift = new Anschrift(),
				Familienname = new Familienname(),
				Geburtsdatum = new Geburtsdatum(),
				Geschlecht = new Geschlecht(),
				KVNR = new KVNR(),
				Vorname = new Vorname(),
			};

			meldung.Angaben_Student.Familienname.Text = GetValidISOString(familienname);
			meldung.Angaben_Student.Vorname.Text = GetValidISOString(vorname);
			// Vorsatzwort and Namenszusatz objects are created only for non-blank input. Null,
			// empty or whitespace-only values leave these properties null.
			if (!string.IsNullOrWhiteSpace(vorsatzwort))
			{
				meldung.Angaben_Student.Vorsatzwort = new Vorsatzwort();
				meldung.Angaben_Student.Vorsatzwort.Text = vorsatzwort;
			}
			if (!string.IsNullOrWhiteSpace(namenszusatz))
			{
				meldung.Angaben_Student.Namenszusatz = new Namenszusatz();
				meldung.Angaben_Student.Namenszusatz.Text = GetValidISOString(namenszusatz);
			}
			meldung.Angaben_Student.Geschlecht.Text = geschlecht;
			meldung.Angaben_Student.Geburtsdatum.Text = geburtstag.ToString("yyyy-MM-dd");

			// An empty KVNR, or one that begins with X000000, removes the whole KVNR object
			// instead of writing an empty value. For example, "X0000001" leaves KVNR null, while
			// any other non-empty value is copied verbatim with no further check.
			if (string.IsNullOrEmpty(Krankenversichertennummer) || Krankenversichertennummer.StartsWith("X000000"))
			{
				meldung.Angaben_Student.KVNR = null;
			}
			else
			{
				meldung.Angaben_Student.KVNR.Text = Krankenversichertennummer;
			}

			var address = GetValidISOString(strasse);

			// The cut happens after the round trip, so the limit counts Latin-1 characters: a
			// 40-character street keeps its first 33 and silently loses the rest. A null street
			// stays null, because the whitespace check skips Substring.
			if (!string.IsNullOrWhiteSpace(address) && address.Length > 33)
			{
				address = address.Substring(0, 33);
			}

			meldung.Angaben_Student.Anschrift.Strasse = address;
			meldung.Angaben_Student.Anschrift.Hausnummer = hausnummer;
			meldung.Angaben_Student.Anschrift.Adresszusatz = adresszusatz;
			meldung.Angaben_Student.Anschrift.Postleitzahl = plz;
			meldung.Angaben_Student.Anschrift.Wohnort = wohnort;

			// The report, the HSTOKV root and the send header each carry their own Versionsnummer,
			// all set to the same literal, so a version change means editing all three places.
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

			// The "s" format with the invariant culture gives yyyy-MM-ddTHH:mm:ss with no zone
			// suffix, although the value is UTC. The Vorlaufsatz stamp reads the clock again, so
			// the two stamps can differ by a second.
			meldung.Kommunikationsdaten.Datum_Erstellung.Text = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			meldung.Kommunikationsdaten.Betriebsnummer_Krankenkasse.Text = betriebsnummerKrankenkasse;
			// The sender numbers are literals. The Vorlaufsatz Absendernummer repeats the
			// Absendernummer_Dienstleister value, so keeping them in step means editing both.
			meldung.Kommunikationsdaten.Absendernummer_Hochschule.Text = "H0003463";
			meldung.Kommunikationsdaten.Absendernummer_Dienstleister.Text = "H0003083";
			meldung.Kommunikationsdaten.Datensatz_ID.Text = datensatzID.ToString();

			meldung.Meldegrund_20_Beginn_des_Studiums = new Meldegrund_20_Beginn_des_Studiums();
			meldung.Meldegrund_20_Beginn_des_Studiums.Tag_der_Einschreibung = tagDerEinschreibung.ToString("yyyy-MM-dd");
			meldung.Meldegrund_20_Beginn_des_Studiums.Beginn_des_Semesters = beginnDesSemesters.ToString("yyyy-MM-dd");

			// Empfaengernummer and Dateifolgenummer come straight from the caller, with no null or
			// format check.
			HSTOKV hstkov = new HSTOKV();
			hstkov.Versionsnummer = "1.0.0";

			hstkov.SendungHeaderHSTOKV = new SendungHeaderHSTOKV();
			hstkov.SendungHeaderHSTOKV.Versionsnummer = "1.0.0";
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz = new Vorlaufsatz();
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Absendernummer = "H0003083";
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Empfaengernummer = betriebsnummerEmpfaenger;
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Datum_Erstellung = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Dateifolgenummer = dateifolgenummer;

			// The body list is created fresh and holds exactly this one report.
			hstkov.Sendungs_Body = new Sendungs_Body();
			hstkov.Sendungs_Body.Meldung_Hochschulen = new List<Meldung_Hochschulen>();
			hstkov.Sendungs_Body.Meldung_Hochschulen.Add(meldung);

			return hstkov;
		}

		/// <summary>
		/// Mirrors CreateMeldungHochschule for reason 30. Only the street goes through the
		/// ISO-8859-1 round trip. KVNR is dropped, as there, when it is empty or starts with X000000.
		/// </summary>
		public static HSTOKV CreateMeldungHochschuleEndeDesStudiums(string vorname, string familienname, string vorsatzwort,
			string namenszusatz, string geschlecht, string Krankenversichertennummer, DateTime geburtstag, string strasse,
			string hausnummer, string adresszusatz, string plz, string wohnort, string betriebsnummerKrankenkasse,
			int datensatzID, DateTime tagDerExmatrikulation, DateTime endeDesSemesters, string betriebsnummerEmpfaenger, string dateifolgenummer)
		{
			// Create the main object
			var meldung = new Meldung_Hochschulen();

			// Initialize and set properties for Angaben_Student
			meldung.Angaben_Student = new Angaben_Student
			{
				Anschrift = new Anschrift(),
				Familienname = new Familienname(),
				Geburtsdatum = new Geburtsdatum(),
				Geschlecht = new Geschlecht(),
				KVNR = new KVNR(),
				Vorname = new Vorname(),
			};

			// The KVNR step comes before the names here, but the order has no effect, because each
			// step writes a different property.
			if (string.IsNullOrEmpty(Krankenversichertennummer) || Krankenversichertennummer.StartsWith("X000000"))
			{
				meldung.Angaben_Student.KVNR = null;
			}
			else
			{
				meldung.Angaben_Student.KVNR.Text = Krankenversichertennummer;
			}

			meldung.Angaben_Student.Familienname.Text = familienname;
			meldung.Angaben_Student.Vorname.Text = vorname;

			if (!string.IsNullOrWhiteSpace(vorsatzwort))
			{
				meldung.Angaben_Student.Vorsatzwort = new Vorsatzwort();
				meldung.Angaben_Student.Vorsatzwort.Text = vorsatzwort;
			}
			if (!string.IsNullOrWhiteSpace(namenszusatz))
			{
				meldung.Angaben_Student.Namenszusatz = new Namenszusatz();
				meldung.Angaben_Student.Namenszusatz.Text = namenszusatz;
			}
			meldung.Angaben_Student.Geschlecht.Text = geschlecht;
			meldung.Angaben_Student.Geburtsdatum.Text = geburtstag.ToString("yyyy-MM-dd");

			// The same 33-character cut as for reason 20 applies here, so a null street stays
			// null.
			var address = GetValidISOString(strasse);

			if(!string.IsNullOrWhiteSpace(address) && address.Length > 33)
			{
				address = address.Substring(0, 33);
			}

			meldung.Angaben_Student.Anschrift.Strasse = address;			
			meldung.Angaben_Student.Anschrift.Hausnummer = hausnummer;
			meldung.Angaben_Student.Anschrift.Adresszusatz = adresszusatz;
			meldung.Angaben_Student.Anschrift.Postleitzahl = plz;
			meldung.Angaben_Student.Anschrift.Wohnort = wohnort;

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

			meldung.Kommunikationsdaten.Datum_Erstellung.Text = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			meldung.Kommunikationsdaten.Betriebsnummer_Krankenkasse.Text = betriebsnummerKrankenkasse;
			meldung.Kommunikationsdaten.Absendernummer_Hochschule.Text = "H0003463";
			meldung.Kommunikationsdaten.Absendernummer_Dienstleister.Text = "H0003083";
			meldung.Kommunikationsdaten.Datensatz_ID.Text = datensatzID.ToString();

			// This method never assigns Meldegrund_20_Beginn_des_Studiums. Both dates of the
			// reason-30 block use yyyy-MM-dd.
			meldung.Meldegrund_30_Ende_des_Studiums = new Meldegrund_30_Ende_des_Studiums();			
			meldung.Meldegrund_30_Ende_des_Studiums.Tag_der_Exmatrikulation = tagDerExmatrikulation.ToString("yyyy-MM-dd");
			meldung.Meldegrund_30_Ende_des_Studiums.Ende_des_Semesters = endeDesSemesters.ToString("yyyy-MM-dd");

			// From here on, the envelope is built as in CreateMeldungHochschule, with the same
			// literal sender number and version values.
			HSTOKV hstkov = new HSTOKV();
			hstkov.Versionsnummer = "1.0.0";

			hstkov.SendungHeaderHSTOKV = new SendungHeaderHSTOKV();
			hstkov.SendungHeaderHSTOKV.Versionsnummer = "1.0.0";
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz = new Vorlaufsatz();
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Absendernummer = "H0003083";
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Empfaengernummer = betriebsnummerEmpfaenger;
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Datum_Erstellung = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			hstkov.SendungHeaderHSTOKV.Vorlaufsatz.Dateifolgenummer = dateifolgenummer;

			hstkov.Sendungs_Body = new Sendungs_Body();
			hstkov.Sendungs_Body.Meldung_Hochschulen = new List<Meldung_Hochschulen>();
			hstkov.Sendungs_Body.Meldung_Hochschulen.Add(meldung);

			return hstkov;
		}
	}
}
