/*
 * Maps the StudentAktenVertragRuecktrittGruende lookup table, where each entry has a key, an
 * active flag, a name and an IsFreitext flag. It also lists the StudentAkten rows whose
 * VertragRuecktrittGrund navigation points to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("StudentAktenVertragRuecktrittGruende")]
public class StudentAktenVertragRuecktrittGruende
{
    [Key]
    public int GrundId { get; set; }

    public bool Aktiv { get; set; }

    public string? Name { get; set; }

    public bool IsFreitext { get; set; }

    [InverseProperty("VertragRuecktrittGrund")]
    public virtual ICollection<StudentAkten> StudentAktens { get; set; } = new List<StudentAkten>();
}
