/*
 * Central entity for one interessent: contact and address data, Werbeart and other lookup
 * references, print and DoubleOptIn dates, and flags, plus greeting strings computed from Anrede,
 * Vorname and Nachname. Navigation properties reach Herkunft, InteressensTyp, Prioritaet,
 * Werbeart, Werbeartdetail and InteressentSource. The collections hold notes, Protokoll entries,
 * intDet links and InteressentAktion rows. The greeting properties have no setters and are
 * recomputed on every read.
 */
namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class interessent
    {
        /// <summary>
        /// String concatenation turns a null Vorname into an empty string, so the result is then
        /// just "Hallo ".
        /// </summary>
        public string AnredeHalloVorname => "Hallo " + this.Vorname;

        /// <summary>
        /// Only an Anrede exactly equal to "Frau" picks the feminine form, and the comparison is
        /// case-sensitive. Any other value, including null, "Herr" or "frau", yields "Lieber " plus
        /// Vorname.
        /// </summary>
        public string InformelleAnredeVorname => this.Anrede == "Frau" ? "Liebe " + this.Vorname : "Lieber " + this.Vorname;

        /// <summary>
        /// Example: Anrede "Frau" with Nachname X yields "Liebe Frau X"; any other Anrede yields
        /// "Lieber Herr X".
        /// </summary>
        public string InformelleAnredeNachname => this.Anrede == "Frau" ? "Liebe Frau " + this.Nachname : "Lieber Herr " + this.Nachname;
        
        /// <summary>
        /// Same rule with both names: Anrede "Frau", Vorname A and Nachname B give "Liebe Frau A
        /// B", and anything else gives "Lieber Herr A B".
        /// </summary>
        public string InformelleAnredeVorUndNachname => this.Anrede == "Frau" ? "Liebe Frau " + this.Vorname + " " + this.Nachname : "Lieber Herr " + this.Vorname + " " + this.Nachname;

        /// <summary>
        /// Unlike the property above, this form has no Frau/Herr word: for example "Liebe A B" or
        /// "Lieber A B".
        /// </summary>
        public string InformellerVorUndNachname => this.Anrede == "Frau" ? "Liebe " + this.Vorname + " " + this.Nachname : "Lieber " + this.Vorname + " " + this.Nachname;

        /// <summary>
        /// Example: Anrede "Frau" with Nachname X gives "Sehr geehrte Frau X"; any other Anrede,
        /// even an empty one, gives "Sehr geehrter Herr X".
        /// </summary>
        public string FormelleAnrede => this.Anrede == "Frau" ? "Sehr geehrte Frau " + this.Nachname : "Sehr geehrter Herr " + this.Nachname;

        /// <summary>
        /// A null Anrede becomes empty here, so the result then begins with a space, as in " A B";
        /// VollerName builds exactly the same string.
        /// </summary>
        public string AnredeVornameName => $"{this.Anrede ?? ""} {this.Vorname} {this.Nachname}";

        public string VollerName => $"{this.Anrede ?? ""} {this.Vorname} {this.Nachname}";


        /// <summary>
        /// The constructor fills all four collections with empty HashSets, so callers can add to a
        /// new instance without null checks.
        /// </summary>
        public interessent()
        {
            this.InteressentNotizen = new HashSet<InteressentNotizen>();
            this.InteressentProtokoll = new HashSet<InteressentProtokoll>();
            this.intDet = new HashSet<intDet>();
            this.InteressentAktions = new HashSet<InteressentAktion>();
        }

        public int INTID { get; set; }
        /// <summary>
        /// null! only silences nullable warnings. Anrede, Nachname, Vorname and Ort are still null
        /// on a new instance until assigned, and the greeting properties then treat them as empty
        /// text.
        /// </summary>
        public string Anrede { get; set; } = null!;
        public string Nachname { get; set; } = null!;
        public string Vorname { get; set; } = null!;
        public string? coAdresse { get; set; }        
        public string? Firma { get; set; }
        public string? Strasse { get; set; }
        public string? Land { get; set; }
        public string? Plz { get; set; }
        public string Ort { get; set; } = null!;
        public string? Tel { get; set; }
        public string? Fax { get; set; }
        public string? Email { get; set; }
        public string? Mobil { get; set; }
        /// <summary>
        /// Werbeart and Werbeart2 are ids beside WerbeartNavigation and Werbeart2Navigation;
        /// Werbeart2 goes with a Werbeartdetail, not with a Werbeart.
        /// </summary>
        public int? Werbeart { get; set; }
        /// <summary>
        /// EintDat and EintZeit keep the date and the time as two separate nullable values.
        /// </summary>
        public DateTime? EintDat { get; set; }
        public DateTime? EintZeit { get; set; }
        public int? HerkunftID { get; set; }
        public string? Internet2 { get; set; }
        public string? Werbedetail { get; set; }
        public bool? Student { get; set; }
        public string? Titel { get; set; }
        public int? Werbeart2 { get; set; }
        /// <summary>
        /// Gesperrt is a nullable bool, so code testing it must decide how null counts.
        /// </summary>
        public bool? Gesperrt { get; set; }
        public int? Organisation { get; set; }
        public DateTime? PrintCRM { get; set; }
        /// <summary>
        /// PrintAnschreiben1 through PrintAnschreiben6 are six independent nullable dates; null
        /// means no date is stored for that slot.
        /// </summary>
        public DateTime? PrintAnschreiben1 { get; set; }
        public DateTime? PrintAnschreiben2 { get; set; }
        public DateTime? PrintAnschreiben3 { get; set; }
        public DateTime? PrintAnschreiben4 { get; set; }
        public DateTime? PrintAnschreiben5 { get; set; }
        public DateTime? PrintAnschreiben6 { get; set; }
        public bool MultiBereich { get; set; }
        public string? Token { get; set; }
        public bool? HasPostAdresse { get; set; }
        public bool IsAZVW { get; set; }
        public bool IsVoraussetzungErfuellt { get; set; }
        public bool IsTeilnehmerInformiert { get; set; }
        public string? Benutzer { get; set; } = null!;
        public bool IsKunde { get; set; }
        public string? Bemerkung { get; set; }
        public int? InteressensTypId { get; set; }
        /// <summary>
        /// Prioritaet is the int id that goes with PrioritaetNavigation, not the Prioritaet entity
        /// itself.
        /// </summary>
        public int? Prioritaet { get; set; }
        public string? LeadId { get; set; }
        public bool? ErstInteressePerEmail { get; set; }
        public bool? ErstInteressePerDownload { get; set; }
        /// <summary>
        /// Referenz auf die Doublette (INTID)
        /// </summary>
        public int? Doublette { get; set; }
        /// <summary>
        /// Im Client wird dieser Wert bei DB-Speicherung per Replacementmechanismus hochgestzt
        /// </summary>
        public DateTime? Aktualisiert { get; set; }

        /// <summary>
        /// DoubleOptIn aktiviert
        /// </summary>
        public bool? DoubleOptIn { get; set; }
        /// <summary>
        /// Datum des letztens Klicks auf den DoubleOptIn Button
        /// </summary>
        public DateTime? DoubleOptInDatum { get; set; }
        /// <summary>
        /// Key zum Identifizieren des DoubleOptInKeys und Freigabe für Informationen
        /// </summary>
        public Guid? DoubleOptInKey { get; set; }
        /// <summary>
        /// Freigabe für Newsletter und Benutzerspezifische Informationen per Email
        /// </summary>
        public bool? FreigabeInformationenPerMail { get; set; }
        /// <summary>
        /// Datum des Versands eines DoubleOptIn emails. Freigabe erst wenn Datum gesetzt ist.
        /// </summary>
        public DateTime? DoubleOptInVersandDatum { get; set; }
        public bool? PostversandGesperrt { get; set; }
        /// <summary>
        /// Datum Erinnerung an Kontakt, manchal auch redundant mit EintDat. Datum der Kontaktaufnahme.
        /// </summary>
        public DateTime? DoubleOptInErinnerung { get; set; }
        public bool? IsAnonymisiert { get; set; }
        /// <summary>
        /// ExternerDoubleOptIn
        /// </summary>
        public bool? DoubleOptInExtern { get; set; }
        /// <summary>
        /// BenutzerId sits beside the Benutzer string; nothing in this class keeps the two in step.
        /// </summary>
        public int? BenutzerId { get; set; }
        public int? InteressentSourceId { get; set; }
        /// <summary>
        /// Material here is a free string, not a reference to the Material entity.
        /// </summary>
        public string? Material { get; set; }
        public DateTime? VersanddatumPersonalverantwortlich { get; set; }
        /// <summary>
        /// Stored as a plain date, with no navigation to AnschreibenScheduleIntervall.
        /// </summary>
        public DateTime? LastAnschreibenScheduleIntervall { get; set; }
        
        public virtual Herkunft? Herkunft { get; set; }
        public virtual InteressensTyp? InteressensTyp { get; set; }        
        public virtual Prioritaet? PrioritaetNavigation { get; set; }
        public virtual Werbeartdetail? Werbeart2Navigation { get; set; }        
        public virtual Werbeart? WerbeartNavigation { get; set; }
        public virtual InteressentSource? InteressentSourceNavigation { get; set; }
        public virtual ICollection<InteressentNotizen> InteressentNotizen { get; set; }
        public virtual ICollection<InteressentProtokoll> InteressentProtokoll { get; set; }
        public virtual ICollection<intDet> intDet { get; set; }
        public virtual ICollection<InteressentAktion> InteressentAktions { get; set; }
    }
}
