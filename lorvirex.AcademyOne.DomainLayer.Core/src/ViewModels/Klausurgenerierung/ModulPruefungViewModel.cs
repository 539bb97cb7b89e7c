/*
 * Describes a module exam: ids, creation date, release flags, duration, an optional external exam
 * supplied as bytes with its question count, an attachment and its question catalogues. The byte
 * arrays and the catalogue list start empty, not null.
 */
namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Klausurgenerierung;

public class ModulPruefungViewModel
{
    public Guid ModulPruefungKlausurId { get; set; }

    public int? IDModulLZDetail { get;set; }

    public DateTime? ErzeugungsDatum { get; set; }

    public bool Freigabe { get; set; }
    public int? ModulPruefungId { get;set; }
    public int? KlausurZeit { get;set; }
    public bool? FreigabeDozent { get;set; }

    public int? AnzahlFragenExterneKlausur { get;set; }

    public bool? IsExterneKlausur { get;set; }

    public byte[] ExterneKlausur { get; set; } = [];
    public byte[] Anhang { get;set; } = [];

    public string KlausurTitel { get;set; } =string.Empty;
    public int? AnzahlSeitenProFrage { get; set; }

    public List<FragenKatalogViewModel> FragenKataloge { get;set; } = [];
}
