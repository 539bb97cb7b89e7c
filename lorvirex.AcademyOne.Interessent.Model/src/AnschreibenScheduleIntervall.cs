/*
 * Standalone entity with no navigation properties: a dated entry with an Aktiv flag, an optional
 * Bemerkung and an optional AddDaysLastAnschreiben offset; IsHochschule starts as false, not null,
 * on new instances.
 */
namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class AnschreibenScheduleIntervall
    {        
        public int IntervallId { get; set; }        
        public bool Aktiv { get; set; }        
        public DateTime Datum { get; set; }        
        public string? Bemerkung { get; set; }        
        public int? AddDaysLastAnschreiben { get; set; }
        public bool? IsHochschule { get; set; } = false;
    }
}
