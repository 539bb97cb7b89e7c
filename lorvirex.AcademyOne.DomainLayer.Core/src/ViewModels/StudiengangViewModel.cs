/*
 * Holds the setup of one study programme for a course: document and guideline lists, flags for
 * which final documents exist, and its module assignments. Two read-only properties filter the
 * module assignments on every read, picking mandatory modules that are locked and whose module is
 * no longer active. One returns their ids, the other their replacement pairs.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

public class StudiengangViewModel
{
    public string StudiengangKey              { get; set; }
    public string KursKey                              { get; set; }
    public bool   ExternBuchbareVeranstaltungen        { get; set; }
    public bool   HasZertifikat                        { get; set; }
    public bool   HasZeugnis                           { get; set; }
    public bool   HasDiplom                            { get; set; }
    public bool   HasLizenz                            { get; set; }
    public bool   HasAbschlussbescheinigung            { get; set; }
    public bool   HasAbschiedsbrief                    { get; set; }
    public List<KursdokumenteViewModel>        Kursdokumente        { get; set; }
    public List<KursrichtlinieLhViewModel>     KursRichtLinieLh     { get; set; }
    public List<KursrichtlinieLzViewModel>     KursRichtLinieLz     { get; set; }
    public List<KursrichtlinieSeminarViewModel> KursRichtLinieSeminar { get; set; }
    public List<TemplatestudiengangModuleViewModel> TemplatestudiengangModuleViewModels { get; set; }
    public         List<ModulLehreinheitenTemplateViewModel> ModulLehreinheitenTemplates     { get; set; }
    /// <summary>
    /// Recomputed on each read. It keeps entries of the mandatory module type that are locked and
    /// whose Modul is inactive. TemplatestudiengangModuleViewModels must be set, and Modul must be
    /// set on every entry that passes the first two filters, or the read throws.
    /// </summary>
    public List<Guid> DepreciatedModulIds => TemplatestudiengangModuleViewModels.Where(tm =>  tm.ModulTypId == (int)Models.Core.Enums.ModulTyp.Pflichtmodul)
                                                                                .Where(tm => tm.Gesperrt && !tm.Modul.IsAktiv)
                                                                                .Select(tm => tm.ModulId).ToList();
    /// <summary>
    /// Same selection as DepreciatedModulIds, narrowed to entries that name a replacement. An entry
    /// without ErsatzModul is left out, so this list can be shorter than the id list.
    /// </summary>
    public List<(Guid ModulId, Guid ErsatzModulId)> ErsatzModule => TemplatestudiengangModuleViewModels.Where(tm =>  tm.ModulTypId == (int)Models.Core.Enums.ModulTyp.Pflichtmodul)
                                                                                .Where(tm => tm.Gesperrt && !tm.Modul.IsAktiv)
                                                                                .Where(tm => tm.ErsatzModul.HasValue)
                                                                                .Select(tm => (tm.ModulId, tm.ErsatzModul.Value)).ToList();

    public bool VariablerBeginn { get; set; }
}
