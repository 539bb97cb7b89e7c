/*
 * Adds no members, so it carries exactly TeilnehmerLeistung's state and derived values.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;

public class TeilnehmerKlausur : TeilnehmerLeistung
{
    
}
