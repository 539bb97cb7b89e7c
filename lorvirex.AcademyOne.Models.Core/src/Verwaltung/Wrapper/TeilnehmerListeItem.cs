using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
	/// <summary>
	/// Basisitem für die Teilnehmerliste
	/// Beinhaltet Properties, passend zur gleichnamigen datenbankfunktion.
	/// Diese Funktion gibt eine feste Anzahl von Attributen zurück, darum die hier gelistete Auswahl
	/// </summary>
	public class TeilnehmerListeItem
	{
		// Der KeyValuePair = STUDID + KURSKEY. 
		// Es werden alle Teilnehmer geladen, auch die die in mehreren Kursen sind 
		// wir lassen uns also in diesem Key den Studierenden und "seinen" Kurs referenzieren

		[NonSerialized]
		private TeilnehmerKey studentKursKeyValuePair;

		/// <summary>
		/// Property names match the columns returned by the database function, so renaming a
		/// property breaks the mapping.
		/// </summary>
		public DateTime Version { get; set; }

		#region Attribute der Funktion 'GetTeilnehmerListe'
		/* Attributliste der Funktion:
			,[PID]
			,[Anrede]
			,[Vorname]
			,[Nachname]
			,[GebDat]
			,[StudID]
			,[Studiengang]
			,[Version]
			,[KursKey]
			,[Bezeichnung]
			,[Beginn]
			,[Ende]
			,[StatusID]
			,[Status]
			,[BereichID]
			,[Bereich]
			,[AZAV]
		 */
		public int AID { get; set; }

		public string Anrede { get; set; }

		public bool AZAV { get; set; }

		public DateTime? Beginn { get; set; }

		public string Bereich { get; set; }

		public int Bereichid { get; set; }

		public string Bezeichnung { get; set; }

		public DateTime? GebDat { get; set; }

		public string KURSKEY { get; set; }

		public string Nachname { get; set; }

		public int SeminarEinheitID { get; set; }

		public int? SeminarEinheitDetailID { get; set; }

		public SeminarTeilnahmeStatus SeminarTeilnahmeStatus { get; set; }

		public string Status { get; set; }

		public string StatusID { get; set; }
		
		public string Url { get; set; }

		public DateTime? Ende { get; set; }

		#endregion Attribute der Funktion 'GetTeilnehmerListe'

		#region Computed properties

		#region Prop: StudentKursKeyValuePair

		public TeilnehmerKey StudentKursKeyValuePair
		{
			get
			{
				// The key is created on first access from the STUDID and KURSKEY values current at
				// that time. Later changes to either are not reflected.
				return studentKursKeyValuePair ?? (studentKursKeyValuePair = new TeilnehmerKey(this.STUDID, this.KURSKEY));
			}
		} 
		#endregion

		public string STUDGANGKEY { get; set; }

		public int STUDID { get; set; }

		public int StudiumLzId { get; set; }

		public int StudiumLZModulID { get; set; }

		public string TeilnehmerBezeichnung { get; set; }

		public string TeilnehmerSuchWoerter
		{
			get
			{
				return string.Format("{0},{1},{2},{3}", this.Vorname, this.Nachname, this.STUDID, this.KURSKEY);
			}
		}

		/// <summary>
		/// A missing name becomes "-". STUDID 0 is shown as "Kurs", which marks a row without a
		/// participant.
		/// </summary>
		public string TeilnehmerSuchWoerterNew { get { return string.Format("{0} {1} {2} {3}", (this.Vorname ?? "-").Trim(), (this.Nachname ?? "-").Trim(), this.STUDID == 0 ? "Kurs" : this.STUDID.ToString(), this.KURSKEY); } }

		public string VollerName
		{
			// Without an Anrede the leading space is trimmed away. For example, null Anrede,
			// "Anna", "Berg" gives "Anna Berg".
			get { return string.Format("{0} {1} {2}", this.Anrede, (this.Vorname ?? "-").Trim(), (this.Nachname ?? "-").Trim()).Trim(); }
		}

		public string Vorname { get; set; }

		/// <summary>
		/// Für Rechnungslehrgang:
		/// Das Datum von dem der Studierende an dem Lehrgang teilnimmt.
		/// Es wird über alle Module benutzt und ermittelt, der am weitesten in der Vergangenheit liegende Wert wird angezeigt.
		/// </summary>
		public DateTime? DatumVon { get; set; }

		/// <summary>
		/// Das Datum er den Start de Zugangs definiert.
		/// Dieses Datum kann für den Teilnehmer abgelaufen sein.
		/// Zugriff ist immer nur im definierten Zeitraum möglich
		/// </summary>
		public DateTime? BetreuungszeitVon { get; set; }

		/// <summary>
		/// Das Datum das die Dauer des Zugangs definiert. 
		/// Bei Überschreiten dieses Datums ist der Zugang für den Studierendens nicht mehr möglich.
		/// </summary>
		public DateTime? BetreuungszeitBis { get; set; }

		/// <summary>
		/// Formatierte Anzeige des Datums BetreuungszeitBis
		/// </summary>
		public string BetreuungszeitBisFormat { get; set; }

		public int? BetreungszeitSemester { get; set; }

		/// <summary>
		/// Bestimmt wie lang ein Studierender den Zugang zu den Kursmaterialien hat
		/// </summary>
		public bool UseBetreuungszeit { get; set; }

		/// <summary>
		/// Stellt fest ob das aktuelle Datum in der von-bis-Zeitspanne liegt.
		/// Fehlt eines der beiden Daten, gibt die Property false zurück
		/// </summary>
		public bool IsInBetreuungszeitraum
		{
			// Both bounds are inclusive and compared with today's date at midnight. A
			// BetreuungszeitBis that carries a time of day still counts on that day. If either
			// date is missing, the result is false, not unrestricted access.
			get
			{
				// Besteht zeitweiliger Zugang ? 
				if (BetreuungszeitVon.HasValue && BetreuungszeitBis.HasValue)
				{
					// Ist im gültigem Zeitfenster
                    return (DateTime.Today >= BetreuungszeitVon.Value) && (DateTime.Today <= BetreuungszeitBis.Value);
				}
				return false;
			}
		}

		public string TeilnehmerVariante { get; set; }

		public int? TeilnehmerVariantenNr { get; set; }
		#endregion
	}
}
