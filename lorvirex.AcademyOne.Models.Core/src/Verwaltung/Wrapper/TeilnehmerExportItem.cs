/*
 * Extends the participant list row with address, contact and study details for export. Display
 * values are read live from the attached StudentKur, Adresse and Kontaktdaten instances, and the
 * student's Publish flags decide whether email, phone and address appear. The DataMember
 * properties with setters keep a copy in private fields, so after deserialization, when no
 * instances are attached, the stored strings are returned instead.
 */
using System;
using System.Runtime.Serialization;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
	[Serializable]
	public class TeilnehmerExportItem : TeilnehmerListeItem
	{
		private string vertragsbeginn = string.Empty;
		private string ort = string.Empty;
		private string strasse = string.Empty;
		private string plz = string.Empty;
		private string land = string.Empty;

		public Adresse AdresseInstanz { get; set; }

		public Kontaktdaten KontaktDatenInstanz { get; set; }

		public StudentKur StudentKursInstanz { get; set; }

		public string Qualifikation { get; set; }

		public int Alter { get; set; }

		public string Studiengang { get; set; }

		public int AnzahlSemester { get; set; }

		public int UrlaubsSemester { get; set; }

		public bool AktuellImUrlaubssemester { get; set; }

		public DateTime? UrlaubssemesterBegin { get; set; }

		public DateTime? UrlaubssemesterEnde { get; set; }

		public string AktuellesSemester { get; set; }

		public string Studienabschluss { get; set; }

		public string Studientyp { get; set; }

		public string HoererStatus { get; set; }

		#region Vererbte Properties

		public int PID
		{
			get
			{
				return this.StudentKursInstanz.STUD.PIDNavigation.PID;
			}
		}

		public string Bild
		{
			get
			{
				// A null or empty picture value is normalized to an empty string, so callers never
				// receive null here.
				if (!string.IsNullOrEmpty(this.StudentKursInstanz.STUD.PIDNavigation.Bild))
				{
					return this.StudentKursInstanz.STUD.PIDNavigation.Bild;
				}

				return string.Empty;
			}
		}

		public string Profilbeschreibung
		{
			get
			{
				return this.StudentKursInstanz.STUD.PIDNavigation.Profilbeschreibung;
			}
		}

		public string Email
		{
			get
			{
				// Email and Telefon share one rule: when the student has not agreed to publish the
				// value, the placeholder "-" replaces it.
				if (!this.StudentKursInstanz.STUD.PublishEmail)
				{
					return "-";
				}
				return this.KontaktDatenInstanz.EmailPriv;
			}
		}

		public string Telefon
		{
			get
			{
				if (!this.StudentKursInstanz.STUD.PublishTelefon)
				{
					return "-";
				}
				return this.KontaktDatenInstanz.TelTag;
			}
		}

		[DataMember]
		public string StrassePlzOrt
		{
			get
			{
				// An unpublished address yields an empty string rather than "-".
				if (!this.StudentKursInstanz.STUD.PublishAdresse)
				{
					return string.Empty;
				}

				// Example: Strasse "Hauptstr. 1", Plz "10115", Ort "Berlin" gives "Hauptstr. 1,
				// 10115 Berlin".
				return string.Format("{0}, {1} {2}", this.AdresseInstanz.Strasse, this.AdresseInstanz.Plz, this.AdresseInstanz.Ort);
			}
		}

		// Hilfsproperties: Wichtig für Serialisierung

		[DataMember]
		public string Vertragsbeginn
		{
			get
			{
				// With an attached StudentKur that has a start date, the date comes from it and the stored field is
				// ignored. After deserialization there is no instance, so the setter value is
				// returned instead.
				if (this.StudentKursInstanz != null && this.StudentKursInstanz.Vertragbeginn.HasValue)
				{
					// Example: a start date of 1 March 2024 gives "01.03.2024".
					return this.StudentKursInstanz.Vertragbeginn.Value.ToString("dd.MM.yyyy");
				}

				return vertragsbeginn;
			}
			set
			{
				vertragsbeginn = value;
			}
		}

		[DataMember]
		public string AdresseOrt
		{
			get
			{
				// An attached Adresse takes precedence over the stored field even when its Ort is
				// null or empty; the other Adresse properties below follow the same rule.
				if (this.AdresseInstanz != null)
				{
					return this.AdresseInstanz.Ort;
				}

				return ort;
			}
			set
			{
				ort = value;
			}
		}

		[DataMember]
		public string AdresseStrasse
		{
			get
			{
				if (this.AdresseInstanz != null)
				{
					return this.AdresseInstanz.Strasse;
				}

				return strasse;
			}
			set
			{
				strasse = value;
			}
		}

		[DataMember]
		public string AdressePlz
		{
			get
			{
				if (this.AdresseInstanz != null)
				{
					return this.AdresseInstanz.Plz;
				}

				return plz;
			}
			set
			{
				plz = value;
			}
		}

		[DataMember]
		public string AdresseLand
		{
			get
			{
				if (this.AdresseInstanz != null)
				{
					return this.AdresseInstanz.Land;
				}

				return land;
			}
			set
			{
				land = value;
			}
		}

		[DataMember]
		public DateTime VertragsbeginnDateTime
		{
			get
			{
				// Unlike Vertragsbeginn, this has no stored fallback and reads the nullable start
				// date's Value directly from the attached instance.
				return this.StudentKursInstanz.Vertragbeginn.Value;
			}
		}

		#endregion Vererbte Properties
	}
}
