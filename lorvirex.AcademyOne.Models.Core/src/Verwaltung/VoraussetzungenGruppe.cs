/*
 * Maps the VoraussetzungenGruppe table of named, rankable groups with an Aktiv flag. The groups
 * collect Voraussetzungen through VoraussetzungGruppeId and are referenced by
 * StudentAktenFortschrittGruppe rows through Gruppe.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("VoraussetzungenGruppe")]
public class VoraussetzungenGruppe
{
    [Key]
    public int VoraussetzungenGruppeId { get; set; }

    public bool Aktiv { get; set; }

    public string Name { get; set; }

    public int? Ranking { get; set; }

    [InverseProperty("Gruppe")]
    public virtual ICollection<StudentAktenFortschrittGruppe> StudentAktenFortschrittGruppes { get; set; } = new List<StudentAktenFortschrittGruppe>();

    [InverseProperty("VoraussetzungGruppe")]
    public virtual ICollection<Voraussetzungen> Voraussetzungens { get; set; } = new List<Voraussetzungen>();
}
