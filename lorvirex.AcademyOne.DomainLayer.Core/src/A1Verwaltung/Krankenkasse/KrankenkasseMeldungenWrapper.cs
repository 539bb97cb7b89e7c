/*
 * Turns a student's stored health-insurer notification into a readable German label. The reason
 * code is looked up in Meldegerund, and for a Versicherungsstatus notification KennzahlEingang
 * adds whether insurance is present.
 */
using lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse.KrankenkasseMeldungModels;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Krankenkasse
{
    public class KrankenkasseMeldungenWrapper
    {
        public StudentKrankenkasseMeldungen StudentKrankenkasseMeldung { get; set; }
        public Meldung_Krankenkassen XMLFile { get; set; }
        /// <summary>
        /// Recomputed on every read through GetMeldungText, so changes to
        /// StudentKrankenkasseMeldung or Meldegerund show at once.
        /// </summary>
        public String MeldungText {  get { return this.GetMeldungText(); } }

        public string GetMeldungText()
        {
            if(this.StudentKrankenkasseMeldung != null)
            {
                if(this.StudentKrankenkasseMeldung.MeldegrundEingang != null)
                {
                    if(this.Meldegerund.ContainsKey(this.StudentKrankenkasseMeldung.MeldegrundEingang.Value))
                    {
                        string returnText = this.Meldegerund[this.StudentKrankenkasseMeldung.MeldegrundEingang.Value];

                        // Only this reason gets a suffix: Versicherungsstatus with KennzahlEingang
                        // LiegtNichtVor yields "Versicherungsstatus: Versicherung liegt NICHT
                        // vor", while a null or other Kennzahl leaves just "Versicherungsstatus".
                        if(this.StudentKrankenkasseMeldung.MeldegrundEingang.Value == (int)Meldung_Krankenkassen.MeldegrundEingang.Versicherungsstatus)
                        {
                            if(this.StudentKrankenkasseMeldung.KennzahlEingang != null && this.StudentKrankenkasseMeldung.KennzahlEingang == (int)Meldung_Krankenkassen.Versicherungsstatus.LiegtVor)
                            {
                                returnText += ": Versicherung liegt vor";
                            }
                            else if (this.StudentKrankenkasseMeldung.KennzahlEingang != null && this.StudentKrankenkasseMeldung.KennzahlEingang == (int)Meldung_Krankenkassen.Versicherungsstatus.LiegtNichtVor)
                            {
                                returnText += ": Versicherung liegt NICHT vor";
                            }
                        }

                        return returnText;
                    }

                }

            }

            // Reached for a null record, a null reason code or a code missing from Meldegerund, so
            // these give an empty string rather than an exception.
            return "";
        }

        /// <summary>
        /// Public, per-instance map from reason code to label with four entries; entries added at
        /// runtime are used by GetMeldungText.
        /// </summary>
        public Dictionary<int, string> Meldegerund = new Dictionary<int, string>()
        {
            { (int) Meldung_Krankenkassen.MeldegrundEingang.Versicherungsstatus, "Versicherungsstatus"  },
            { (int) Meldung_Krankenkassen.MeldegrundEingang.Kk_Wechsel, "Beginn der Versicherung - Krankenkassenwechsel"  },
            { (int) Meldung_Krankenkassen.MeldegrundEingang.Zahlungsverzug, "Verzug mit der Zahlung der Beiträge" },
            { (int) Meldung_Krankenkassen.MeldegrundEingang.Schulden_Beglichen, "Begleichung der rückständigen Beiträge"  }
        };

    }
}
