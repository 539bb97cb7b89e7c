/*
 * Numbers five areas from 1 to 5; with no 0 member, default(Fachbereich) matches none.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Aktionen
{
    public enum Fachbereich
    {
        SportUndManagement = 1,
        TourismusUndHospitality = 2,
        Fitness = 3,
        WellnessUndGesundheit = 4,
        KommunikationUndManagement = 5,
    }
}
