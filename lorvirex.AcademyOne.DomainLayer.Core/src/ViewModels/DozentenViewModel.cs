/*
 * Holds a lecturer's profile and counters for display. The derived properties turn the salutation
 * id into text, the counts into yes/no flags and the name parts into display names.
 */
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Dozenten;
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class DozentenViewModel
    {
        public int? AnredeId { get; set; }
        /// <summary>
        /// Computed from AnredeId: 1 gives Frau and 2 gives Herr. Null or any other value gives an
        /// empty string, which VollerName then trims away at the edges.
        /// </summary>
        public string Anrede
        {
            get
            {
                switch (AnredeId)
                {

                    case 1:
                        return "Frau";
                    case 2:
                        return "Herr";
                    default:
                        return "";
                }
            }

        }
        public string Beschreibung { get; set; }
        public byte[] Bild { get; set; }

        public int CountEinladungen { get; set; }
        public int CountModule { get; set; }
        public int CountVeranstaltungen { get; set; }
        public int CountVeranstaltungenOhneOnlineTutorien { get; set; }

        public int DozentenId { get; set; }

        /// <summary>
        /// Each Has flag is true only for a count above zero, so a negative count also reads as
        /// false.
        /// </summary>
        public bool HasVeranstaltungen
        {
            get { return this.CountVeranstaltungen > 0; }
        }

        public bool HasVeranstaltungenOhneOnlineTutorien {
            get { return this.CountVeranstaltungenOhneOnlineTutorien > 0; }
        }

        public bool HasEinladungen
        {
            get { return this.CountEinladungen > 0; }
        }

        public bool HasModule
        {
            get { return this.CountModule > 0; }
        }

        public string Nachname { get; set; }
        public string SessionId { get; set; }

        public bool ShowBeschreibung { get; set; }
        public bool CanTeilnehmerlisteBearbeiten { get; set; }

        public bool IsModulverantwortlicher { get; set;}

        public string Funktion { get; set; }
        public string Titel { get;  set; }
        public string Token { get; set; }

        public string VollerName
        {
            get
            {

                // Trim removes only outer spaces, so inner gaps stay. For example, AnredeId 2,
                // Titel null, Vorname V and Nachname N give "Herr  V N" with two spaces.
                return $"{this.Anrede} {this.Titel} {this.Vorname} {this.Nachname}".Trim();
            }

        }

        public string VornameName
        {
            get
            {
                // Not trimmed, so a null Vorname yields the Nachname with a leading space.
                return this.Vorname + " " + this.Nachname;
            }

        }

        public string Vorname { get; set; }

        public List<DozentWerdegangViewModel> Werdegang { get;  set; }
    }
}
