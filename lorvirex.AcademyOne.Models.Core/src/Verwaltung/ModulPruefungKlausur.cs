/*
 * Maps a ModulPruefungKlausur keyed by a Guid. It holds an ErzeugungsDatum, release flags, a title
 * and KlausurZeit, plus an optional external file with its question count. It lists its questions
 * and its linked SeminarEinheitDetail rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulPruefungKlausur")]
public class ModulPruefungKlausur
{
    [Key]
    public Guid ModulPruefungKlausurId { get; set; }

    public int? IDModulLZDetail { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? ErzeugungsDatum { get; set; }

    /// <summary>
    /// Freigabe is a plain bool that always has a value, while FreigabeDozent is nullable and can
    /// also be unset.
    /// </summary>
    public bool Freigabe { get; set; }

    public int? ModulPruefungId { get; set; }

    public string KlausurTitel { get; set; }

    public int? KlausurZeit { get; set; }

    public bool? FreigabeDozent { get; set; }

    public byte[] ExterneKlausur { get; set; }

    public int? AnzahlFragenExterneKlausur { get; set; }

    /// <summary>
    /// This is a bare Guid with no navigation, so nothing in this class maps it to an existing
    /// ModulPruefungKlausur.
    /// </summary>
    public Guid? OriginalKlausurId { get; set; }

    [ForeignKey("ModulPruefungId")]
    [InverseProperty("ModulPruefungKlausurs")]
    public virtual ModulPruefung ModulPruefung { get; set; }

    [InverseProperty("ModulPruefungKlausur")]
    public virtual ICollection<ModulPruefungKlausurFragen> ModulPruefungKlausurFragens { get; set; } = new List<ModulPruefungKlausurFragen>();

    [InverseProperty("ModulPruefungKlausur")]
    public virtual ICollection<ModulPruefungKlausurSemEinheit> ModulPruefungKlausurSemEinheits { get; set; } = new List<ModulPruefungKlausurSemEinheit>();
}
