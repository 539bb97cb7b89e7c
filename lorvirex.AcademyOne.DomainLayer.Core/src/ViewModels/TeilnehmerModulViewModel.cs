/*
 * Gathers what is shown for one participant in one module: grade, credits, print dates of final
 * documents, and lists of learning objectives, teaching units, events, documents and lecturers.
 * Two id sets are derived on each read from the teaching-unit and learning-objective lists.
 * ModulDokIds and ModulSeminarTemplateIds are stored sets filled from outside.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

public class TeilnehmerModulViewModel
{
    public bool Anerkannt { get; set; }
    public bool BerechnungManuell { get; set; }
    public string Beschreibung { get; set; }
    public double? ECTS { get; set; }
    public bool HatPraxisBericht { get; set; }
    public bool HasZertifikat { get; set; }
    public bool HasLizenz { get; set; }
    public bool HasZeugnis { get; set; }
    public bool HasDiplom { get; set; }
    public string KursKey { get; set; }
    public HashSet<int> ModulDokIds { get; set; }
    public Guid ModulId { get; set; }
    public List<ModulAbschlussdokumente> ModulAbschlussdokumente { get; set; }
    public List<ModulLzDetailViewModel> ModulDetailLernziele { get; set; }
    public List<ModulLehreineheitenViewModel> ModulLehreinheiten { get; set; }
    public List<StudiumLhModulViewModel> StudiumLehreinheiten { get; set; }
    public List<TeilnehmerEvent> StudiumLeistungen { get; set; }
    public List<ModulDokumenteViewModel> ModulDokumente { get; set; }
    public List<DozentenViewModel> ModulDozenten { get; set; }
    public List<TeilnehmerEvent> ModulVeranstaltungen { get; set; }
    /// <summary>
    /// Built fresh on each read, so changes to the returned set do not reach ModulLehreinheiten. A
    /// null list yields an empty set, and duplicate template ids collapse to one.
    /// </summary>
    public HashSet<Guid> ModulLehreinheitTemplateIds
    {
        get
        {
            if (ModulLehreinheiten == null)
                return new HashSet<Guid>();
            
            return ModulLehreinheiten.Select(m => m.ModulLehreinheitTemplateId).ToHashSet();
        }
    }
    /// <summary>
    /// Follows the same pattern for learning-objective detail ids: a null list gives an empty set
    /// and duplicates are merged.
    /// </summary>
    public HashSet<int> ModulLernzielDetailIds
    {
        get {
            if (ModulDetailLernziele == null)
                return new HashSet<int>();

            return ModulDetailLernziele.Select(m => m.ModulLzDetailId).ToHashSet();
        }
    }
    public HashSet<int> ModulSeminarTemplateIds { get; set; }
    public int? ModulTypId { get; set; }
    public string Nachname { get; set; }
    public double? Note { get; set; }
    public DateTime? PrintZertifikat { get; set; }
    public DateTime? PrintLizenz { get; set; }
    public DateTime? PrintZeugnis { get; set; }
    public DateTime? PrintDiplom { get; set; }
    public DateTime? StartDatum { get; set; }
    public DateTime? AblaufDatum { get; set; }
    public int Studid { get; set; }
    /// <summary>
    /// Joins first and last name with one space. A null part leaves just the other name plus the
    /// space.
    /// </summary>
    public string Teilnehmer => Vorname + " " + Nachname;
    public Guid TeilnehmerModulId { get; set; }
    public string Titel { get; set; }
    public string Vorname { get; set; }
    

}
