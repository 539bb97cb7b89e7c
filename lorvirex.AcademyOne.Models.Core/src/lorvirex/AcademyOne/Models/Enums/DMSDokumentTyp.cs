namespace lorvirex.AcademyOne.Models.Enums
{
	/// <summary>
	/// Each value's trailing comment names its category; some names carry a prefix that differs
	/// from that category, as Seminar_TeilnehmerBestätigung under Verwaltung.
	/// </summary>
	public enum DMSDokumentTyp
	{
		/// <summary>
		/// Wert wird verwendet, wenn ein DMS-Dokument erzeugt wird und für selbiges (noch) kein Typ festgelegt ist.
		/// </summary>
		Neu = 0,                                                // Kategorie: Neu

		/// <summary>
		/// Numbers are set explicitly; keep them fixed when adding or reordering entries, since a
		/// gap or a changed number gives a stored value a different meaning.
		/// </summary>
		Verwaltung_Mahnung = 1,                                 // Kategorie: Verwaltung
		Verwaltung_Anmeldebestätigung = 2,                      // Kategorie: Verwaltung
		Verwaltung_Rechnung_Studiengebühr = 3,                  // Kategorie: Verwaltung
		Verwaltung_Kündigung = 4,                               // Kategorie: Verwaltung
		Verwaltung_Widerruf = 5,                                // Kategorie: Verwaltung
		Verwaltung_Geburtstagsanschreiben = 6,                  // Kategorie: Verwaltung
		Verwaltung_Kurswechsel = 7,                             // Kategorie: Verwaltung
		Seminar_TeilnehmerEinladung = 8,                        // Kategorie: Seminar
		Verwaltung_Teilnahmebescheinigung = 9,                  // Kategorie: Verwaltung
		Verwaltung_Gezahlte_Gebühren = 10,                      // Kategorie: Verwaltung
		Verwaltung_Finanzamt = 11,                              // Kategorie: Verwaltung
		Verwaltung_Rechnung_Prüfungsgebühr = 12,                // Kategorie: Verwaltung
		Verwaltung_Rechnung_Bearbeitungsgebühr = 13,            // Kategorie: Verwaltung
		Verwaltung_Zahlungserinnerung = 14,                     // Kategorie: Verwaltung
		Verwaltung_Letzte_Mahnung = 15,                         // Kategorie: Verwaltung
		Verwaltung_Ermässigungsnachweis = 16,                   // Kategorie: Verwaltung
		Verwaltung_Rechnung_Anwaltskosten = 17,                 // Kategorie: Verwaltung
		Verwaltung_Rechnung_zusätzliche_Studiengebühren = 18,   // Kategorie: Verwaltung
		Verwaltung_Ruhezeit = 19,                               // Kategorie: Verwaltung
		Seminar_TeilnehmerBestätigung = 20,                     // Kategorie: Verwaltung
		/// <summary>
		/// Number 21 is not used, so values jump from 20 to 22.
		/// </summary>
		Seminar_DozentenBestätigungen = 22,                     // Kategorie: Seminar
		Prüfung_Einladungen = 23,                               // Kategorie: Prüfung
		Prüfung_Notenbescheid = 24,                             // Kategorie: Prüfung
		Prüfung_Zeugnis = 25,                                   // Kategorie: Prüfung
		Prüfung_Abschiedsbrief = 26,                            // Kategorie: Prüfung
		Prüfung_Diplom = 27,                                    // Kategorie: Prüfung
		Prüfung_Zertifikat = 28,                                // Kategorie: Prüfung
		Prüfung_Lizenz = 29,                                    // Kategorie: Prüfung
		Rückantwortfaxe = 30,                                   // Kategorie: Verwaltung
		Abschlussbescheinigung = 31,                            // Kategorie: Prüfung
		IHK_Anmeldung = 32,                                     // Kategorie: Prüfung
		InfoRuecklastschrift = 33,                              // Kategorie: Verwaltung
		Seminar_DozentenEinladungen = 34,                       // Kategorie: Seminar
		freiesAnschreiben = 35,                                 // Kategorie: Verwaltung
		Einsendearbeit_Fristablauf = 36,                        // Kategorie: Einsendearbeit
        /// <summary>
        /// Number 37 is not used, so values jump from 36 to 38.
        /// </summary>
        SepaAnschreiben = 38,                                   // Kategorie: Verwaltung
		Praktikumsbescheinigung = 39,                           // Kategorie: Verwaltung
		Schulbescheinigung = 40,                                // Kategorie: Verwaltung
		Prüfungsleistungen = 41,                                // Kategorie: Prüfung
		ModulLizenz = 42,                                       // Kategorie: Prüfung
		ModulZertifikat = 43,                                   // Kategorie: Prüfung
		ModulDiplom = 44,                                       // Kategorie: Prüfung
		ModulAbschlussbescheinigung = 45,                       // Kategorie: Prüfung
		ModulZeugnis = 46,                                      // Kategorie: Prüfung
		Formblatt_B = 47,                                       // Kategorie: Verwaltung
		Seminarabsage = 48,                                     // Kategorie: Seminar
		ZugangOC = 49,                                          // Kategorie: Verwaltung
		OnlineAnmeldung_Anmeldebestaetigung = 50,				// Kategorie: Verwaltung
		Nachfassung_Anmeldung = 51,								// Kategorie: Nachfassung
		Nachfassung_freiesAnschreiben = 52,						// Kategorie: Nachfassung
        /// <summary>
        /// Teilnehmerbescheinigung sits under Nachfassung although its name has no such prefix.
        /// </summary>
        Teilnehmerbescheinigung = 53,							// Kategorie: Nachfassung
        Nachfassung_Voraussetzung_BK = 54,						// Kategorie: Nachfassung
		Teilnehmerausweis = 55,									// Kategorie: Seminar
        Nachfassung_Ruecktritt = 56,							// Kategorie: Nachfassung
		/// <summary>
		/// The last three entries carry no category comment.
		/// </summary>
		Rechnung_Extern = 57,
		MatchingTool = 58,
		Exmatrikulation = 59
	}
}
