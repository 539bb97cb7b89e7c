/*
 * Extends TeilnehmerListeItem into a wide export row per participant. It holds address data for
 * two parties with the Adr_ and Adr_VP_ prefixes, student contact and personal data, payment and
 * bank fields, login fields and semester counts. It has no logic, so every value is whatever the
 * filler sets. The Serializable mark is not inherited, so the base type must carry it too for
 * serialization that requires it.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung.Wrapper
{
    [Serializable]
    public class TeilnehmerDMSExportItem : TeilnehmerListeItem
    {
        public string Qualifikation { get; set; }

        /// <summary>
        /// Alter is a stored int, not computed from Student_GebDat, so the two can disagree.
        /// </summary>
        public int Alter { get; set; }

        /// <summary>
        /// Salutations come both as IDs and as text (Adr_Anrede, Student_Anrede). This class does
        /// not map one to the other.
        /// </summary>
        public int Student_AnredeID { get; set; }

        public int? Adr_Rolle { get; set; }

        /// <summary>
        /// Non-nullable, so an unset Adr_AdresseID reads as 0, while Adr_Rolle can be null.
        /// </summary>
        public int Adr_AdresseID { get; set; }

        public int Adr_AnredeID { get; set; }

        public int SeminarID { get; set; }

        public double? ECTS { get; set; }

        public string Studiengang { get; set; }

        public string Adr_Anrede { get; set; }

        public string Adr_Anrede_zHd { get; set; }

        public string Adr_Email { get; set; }

        public string Adr_Vorname { get; set; }

        public string Adr_Nachname { get; set; }

        public string Adr_Titel { get; set; }

        public string Adr_Firma1 { get; set; }

        public string Adr_Firma2 { get; set; }

        public string Adr_Postfach { get; set; }

        public string Adr_Strasse { get; set; }

        public string Adr_Plz { get; set; }

        public string Adr_Ort { get; set; }

        public string Adr_Land { get; set; }

        public string Adr_VP_Email { get; set; }

        public string Adr_VP_Vorname { get; set; }

        public string Adr_VP_Nachname { get; set; }

        public string Adr_VP_Anrede { get; set; }

        public string Adr_VP_Titel { get; set; }

        public string Adr_VP_Firma1 { get; set; }

        public string Adr_VP_Firma2 { get; set; }

        public string Adr_VP_Postfach { get; set; }

        public string Adr_VP_Strasse { get; set; }

        public string Adr_VP_Plz { get; set; }

        public string Adr_VP_Ort { get; set; }

        public string Zahlungsweise { get; set; }

        /// <summary>
        /// Both the older account number and bank code and the IBAN and BIC are carried. None of
        /// them is checked for format here.
        /// </summary>
        public string Kontonummer { get; set; }

        public string BLZ { get; set; }

        public string Kontoinhaber { get; set; }

        public string IBAN { get; set; }

        public string BIC { get; set; }

        /// <summary>
        /// Non-nullable bool, so an unset value reads as false.
        /// </summary>
        public bool WerbemaßnahmenGesperrt { get; set; }

        public string Drittzahler { get; set; }

        public string Benutzername { get; set; }

        public string Kennwort { get; set; }

        public DateTime? Anmeldedatum { get; set; }

        public bool? Lerngruppe { get; set; }

        public int? Adr_PID { get; set; }

        /// <summary>
        /// TNPID is required, while Adr_PID, ABPID and VPPID are nullable, so a row may lack any of
        /// those.
        /// </summary>
        public int TNPID { get; set; }

        public int? ABPID { get; set; }

        public int? VPPID { get; set; }

        public string Student_Anrede { get; set; }

        public string Student_Anrede_zHd { get; set; }

        public string Student_Email { get; set; }

        public string Student_Mobil { get; set; }

        public string Student_TelAbend { get; set; }

        public string Student_TelTag { get; set; }

        public string Student_Titel { get; set; }

        public string Student_Vorname { get; set; }

        public string Student_Nachname { get; set; }

        public string Student_VollerName { get; set; }

        public string Student_Nationalitaet { get; set; }

        public DateTime? Student_GebDat { get; set; }

        /// <summary>
        /// AnzahlSemester, UrlaubsSemester and AktuellImUrlaubssemester are stored independently,
        /// and no relation between them is enforced.
        /// </summary>
        public int AnzahlSemester { get; set; }

        public int UrlaubsSemester { get; set; }

        public bool AktuellImUrlaubssemester { get; set; }

        public bool? AZVW { get; set; }

        public DateTime? Besucht_Am { get; set; }

        public DateTime? Kuendigung { get; set; }

        public string Rabattpartner { get; set; }
    }
}
