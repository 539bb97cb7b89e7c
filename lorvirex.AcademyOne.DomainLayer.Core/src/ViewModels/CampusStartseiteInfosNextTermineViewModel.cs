/*
 * Holds one upcoming entry with title, time span, preformatted date text and link, and exposes its
 * form id as the SeminarFormen enum.
 */
using System;

using lorvirex.AcademyOne.Models.Core.Enums;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class CampusStartseiteInfosNextTermineViewModel
    {
        public string Titel { get; set; }
        public DateTime Von { get; set; }
        public DateTime Bis { get; set; }
        public string Typ { get; set; } = "";
        public string DatumString { get; set; } = "";
        public string DeepLink { get; set; } = "";
        public int SeminarFormId { get; set; }
        public SeminarFormen SeminarForm
        {
            // The plain cast also passes through an id that matches no SeminarFormen member,
            // keeping its numeric value.
            get { return (SeminarFormen)this.SeminarFormId; }
        }
    }
}
