/*
 * Gathers the outcome of checking whether a participant meets exam requirements: pass and fail
 * flags, reasons for rejection, performance blocks grouped by kind, the weighting and overall
 * grade, and the criteria that were used. The constructor is the only way to create one, and it
 * stores the criteria. Everything else is filled in later by the code that runs the checks.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer
{
    public class TeilnehmerValidierungsResultViewModel
    {
        /// <summary>
        /// Stores the given criteria as they are; a null value is accepted as well.
        /// </summary>
        public TeilnehmerValidierungsResultViewModel(PruefungskriterienViewModel pruefungskriterien)
        {
            PruefungsKriterien = pruefungskriterien;
        }

        /// <summary>
        /// Liste der Ablehnungsgründe
        /// </summary>
        public List<string> AblehnungsGründe { get; set; } = new List<string>();

        /// <summary>
        /// Fixed German reason texts. Because they are compile-time constants, referencing code
        /// embeds their values, so changing a text means recompiling the code that uses it.
        /// </summary>
        public const string GrundAlleBestanden = "Nicht alle erforderlichen Studien-/Prüfungsleistungen wurden bestanden.";
        public const string GrundAnzahBestanden = "Die erforderliche Mindestanzahl an bestandenen Leistungen einer Leistungsgruppe wurde nicht erreicht.";
        public const string GrundBereitsangemeldet = "Eine Prüfungsanmeldung liegt bereits vor.";
        public const string GrundMindestNote = "Die Mindestnote wurde nicht erreicht.";
        public const string GrundModulMindestNote = "Die modulare Abschlussnote wurde nicht erreicht.";
        public const string GrundMindestvoraussetzung = "Die Mindestvoraussetzung an Qualifikation wird nicht erfüllt.";
        public const string GrundSeminarTeilnahme = "Der erforderliche Prozentsatz bei der Seminarteilnahme wurde nicht erreicht.";
        public const string GrundWebinarTeilnahme = "Der erforderliche Prozentsatz bei der Webinarteilnahme wurde nicht erreicht.";
        public const string GrundDigitalesSeminarTeilnahme = "Der erforderliche Prozentsatz der Teilnahme bei den digitalen Seminaren wurde nicht erreicht.";
        public const string GrundZahlungKomplett = "Im Zahlungsverlauf bestehen offene Forderungen.";
        public const string GrundNichtSynchron = "Der Lernzielverlauf ist nicht synchron mit dem Lernzielverlauf des Kurses.";
        public const string GrundVeranstaltungTeilnahme = "Es wurde an mindestens einer erforderlichen Veranstaltung nicht teilgenommen.";
        /// <summary>
        /// AlleBestanden, AlleModuleBestanden and MindestAnzahlAllerLziDsErreicht start true, while
        /// AllesBezahlt, BereitsAngemeldet, MindestNoteErreicht, ModulAbschlussNoteErreicht,
        /// Seminarteilnahme and Webinarteilnahme start false. A check that never runs therefore
        /// leaves the first group passing and the second group failing.
        /// </summary>
        public bool AlleBestanden { get; set; } = true;
        public bool AlleModuleBestanden { get; set; } = true;
        public bool AllesBezahlt { get; set; }
        public bool BereitsAngemeldet { get; set; }
        public bool MindestAnzahlAllerLziDsErreicht { get; set; } = true;
        public bool MindestNoteErreicht { get; set; }

        /// <summary>
        /// Every block list starts empty, so it is never null unless null is assigned explicitly.
        /// </summary>
        public List<LeistungsBlockItem> LizenzenLeistungsBlockList { get; set; } = new List<LeistungsBlockItem>();
        public List<LeistungsBlockItem> EinsendearbeitenLeistungsBlockList { get; set; } = new List<LeistungsBlockItem>();
        public List<LeistungsBlockItem> FallstudienLeistungsblockList { get; set; } = new List<LeistungsBlockItem>();
        public List<LeistungsBlockItem> WebtestsLeistungsblockList { get; set; } = new List<LeistungsBlockItem>();
        public List<LeistungsBlockItem> KlausurenLeistungsblockList { get; set; } = new List<LeistungsBlockItem>();
        public List<LeistungsBlockItem> AbschlussarbeitenLeistungsblockList { get; set; } = new List<LeistungsBlockItem>();
        public List<LeistungsBlockItem> ZertifikateblockList { get; set; } = new List<LeistungsBlockItem>();

        /// <summary>
        /// Both stay 0 until the grading code assigns values.
        /// </summary>
        public int GesamtGewichtung { get; set; } = 0;

        public float GesamtNote { get; set; } = 0;

        /// <summary>
        /// Rounds to two decimals with midpoint away from zero, so 1.6666 becomes 1.67. The float
        /// is widened to double before rounding.
        /// </summary>
        public float GesamtNoteGerunded => (float)System.Math.Round(GesamtNote, 2, System.MidpointRounding.AwayFromZero);

        public System.DateTime? LastVersandDatum { get; set; }

        public bool ModulAbschlussNoteErreicht { get; set; }
        public bool Seminarteilnahme { get; set; }
        public bool Webinarteilnahme { get; set; }
        public PruefungskriterienViewModel PruefungsKriterien { get; set; }

    }
}
