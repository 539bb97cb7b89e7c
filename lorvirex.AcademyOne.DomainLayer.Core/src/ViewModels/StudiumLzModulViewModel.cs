/*
 * Holds the state of one learning objective within a module for a participant: deadline,
 * submission, correction and print dates, grade, pass flag and attempts. The enum namespace import
 * lets LernzielForm use the Lernzielform type directly.
 */
using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class StudiumLzModulViewModel
    {
        public DateTime AbgabeFrist { get; set; }
        public bool Bestanden { get; set; }
        public int? Bewertung { get; set; }
        public DateTime? EinreichungsDatum { get; set; }
        public bool HasVeranstaltungGebucht { get; set; }
        public bool HasVersuche { get; set; }
        public DateTime? KorrekturDatum { get; set; }
        public Lernzielform LernzielForm { get; set; }
        public DateTime LzDatum { get; set; }
        public Guid ModulId { get; set; }
        public int ModulLzId { get; set; }
        public int ModulLzDetailId { get; set; }
        public DateTime? PrintDatum { get; set; }
        public bool Verlaengert { get; set; }
        public int? Studid { get; set; }
        public string? Kurskey { get; set; }
        public int? StudentSeminarId { get; set; }
        /// <summary>
        /// May be null rather than empty. HasVersuche is a separate stored flag and is not derived
        /// from this list.
        /// </summary>
        public List<int>? VersucheIDs { get; set; }
    }
}
