/*
 * Maps a ModulPruefung row for an optional Modul. It holds Typ and Bewertungsschema codes,
 * DauerKlausur, MaxVersuche and several nullable flags. It has at most one ModulPruefungAnhang and
 * collections of ModulPruefungKataloge and ModulPruefungKlausur rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulPruefung")]
public class ModulPruefung
{
    [Key]
    public int ModulPruefungId { get; set; }

    public string Name { get; set; }

    public Guid? ModulId { get; set; }

    /// <summary>
    /// No navigation is declared for ModulLzDetailId in this class, so reaching the linked detail
    /// takes a separate lookup by this id.
    /// </summary>
    public int? ModulLzDetailId { get; set; }

    public int? Typ { get; set; }

    public string Beschreibung { get; set; }

    public int? AnzahlSeitenProFrage { get; set; }

    public int? DauerKlausur { get; set; }

    public bool? IsExterneKlausur { get; set; }

    public bool? Aktiv { get; set; }

    public int? MaxVersuche { get; set; }

    public int? Bewertungsschema { get; set; }

    public bool? HiddenFreitextAntworten { get; set; }

    [ForeignKey("ModulId")]
    [InverseProperty("ModulPruefungs")]
    public virtual Modul Modul { get; set; }

    /// <summary>
    /// This is a single reference, not a collection, because ModulPruefungAnhang uses this row's id
    /// as its own key. As a result, each ModulPruefung has at most one ModulPruefungAnhang.
    /// </summary>
    [InverseProperty("ModulPruefung")]
    public virtual ModulPruefungAnhang ModulPruefungAnhang { get; set; }

    [InverseProperty("ModulPruefung")]
    public virtual ICollection<ModulPruefungKataloge> ModulPruefungKataloges { get; set; } = new List<ModulPruefungKataloge>();

    [InverseProperty("ModulPruefung")]
    public virtual ICollection<ModulPruefungKlausur> ModulPruefungKlausurs { get; set; } = new List<ModulPruefungKlausur>();
}
