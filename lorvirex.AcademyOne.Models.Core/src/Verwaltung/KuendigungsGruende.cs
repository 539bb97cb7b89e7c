/*
 * Maps the KuendigungsGruende table: reasons with an Aktiv flag, a required name and description
 * with no length limit set here, and the StudentKur rows that point to each reason.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("KuendigungsGruende")]
public partial class KuendigungsGruende
{
    [Key]
    public int KuendigungsGrundId { get; set; }

    public bool Aktiv { get; set; }

    public string Name { get; set; } = null!;

    public string Beschreibung { get; set; } = null!;

    [InverseProperty("KuendigungsGrundNavigation")]
    public virtual ICollection<StudentKur> StudentKurs { get; set; } = new List<StudentKur>();
}
