/*
 * Lookup entity for evaluation types. It collects both the EvaluationsFragen rows and the
 * StudentKursEvaluation rows that reference it through their EvaluationsTyp navigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EvaluationTyp")]
public class EvaluationTyp
{
    [Key]
    public int EvaluationTypId { get; set; }

    [StringLength(300)]
    public string Bezeichnung { get; set; }

    [InverseProperty("EvaluationsTypNavigation")]
    public virtual ICollection<EvaluationsFragen> EvaluationsFragens { get; set; } = new List<EvaluationsFragen>();

    [InverseProperty("EvaluationsTypNavigation")]
    public virtual ICollection<StudentKursEvaluation> StudentKursEvaluations { get; set; } = new List<StudentKursEvaluation>();
}
