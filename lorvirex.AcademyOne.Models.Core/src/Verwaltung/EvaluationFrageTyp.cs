/*
 * Lookup entity naming a question type. It lists the EvaluationsFragen rows whose Typ column
 * points at it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EvaluationFrageTyp")]
public class EvaluationFrageTyp
{
    [Key]
    public int FrageTypId { get; set; }

    [StringLength(300)]
    public string Name { get; set; }

    [InverseProperty("TypNavigation")]
    public virtual ICollection<EvaluationsFragen> EvaluationsFragens { get; set; } = new List<EvaluationsFragen>();
}
