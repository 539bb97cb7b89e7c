/*
 * Groups the open, completed and archived lists. The completed list uses the dashboard model
 * instead of the korrektor document model.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Revision;
public class KorrektorUebersichtViewModel
{
    public List<KorrektorDokumentViewModel> Offen { get; set; }
    public List<DashboardDocumentViewModel> Abgeschlossen { get; set; }
    public List<KorrektorDokumentViewModel> Archiviert { get; set; }
}
