/*
 * Carries one dated entry of a participant, with its submission date, two check flags and contact,
 * and builds a labelled full name for display.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class AusbildungsNachweisViewModel
    {
        public int StudiumLzDatumId { get; set; }
        
        public Guid? TeilnehmerModulId { get; set; }
        public int? Studid { get; set; }
        public string? KursKey { get; set; }
        public string? Bezeichnung { get; set; }
        public DateTime? Datum { get; set; }
        public DateTime? DatumEingereicht { get; set; }
        public string? Name { get; set; }
        public string? Vorname { get; set; }
        public bool AusbilderCheck { get; set; }
        public bool InstitutCheck { get; set; }
        public string? Kontakt { get; set; }
        /// <summary>
        /// Defaults to true, so an entry counts as stored unless a caller clears the flag.
        /// </summary>
        public bool HasDocumentInDatabase { get; set; } = true;
        /// <summary>
        /// Null parts are interpolated as empty text, so Vorname "A", Name "B", Studid 12 and
        /// KursKey "K1" give "A B [12 - K1]".
        /// </summary>
        public string? VollerName
        {
            get
            {
                return $"{Vorname} {Name} [{Studid} - {KursKey}]";
            }
        }
    }
}
