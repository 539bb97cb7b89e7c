/*
 * Entity for a question group with a name of up to 500 characters and a required int Rank. It
 * lists the EvaluationsFragen rows assigned to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EvaluationGruppe")]
public class EvaluationGruppe
{
    [Key]
    public int GruppeId { get; set; }

    [StringLength(500)]
    public string Bezeichnung { get; set; }

    public int Rank { get; set; }

    [InverseProperty("EvaluationsGruppeNavigation")]
    public virtual ICollection<EvaluationsFragen> EvaluationsFragens { get; set; } = new List<EvaluationsFragen>();
}
