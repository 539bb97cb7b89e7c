/*
 * Maps a question type with its Name and two back-collections: the answer texts defined for it and
 * the questions that use it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulEvaluationFrageTyp")]
public class ModulEvaluationFrageTyp
{
    [Key]
    public int ModulEvaluationFrageTypId { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// Both collections start as empty lists, so code can add items to a new instance without a
    /// null check.
    /// </summary>
    [InverseProperty("ModulEvaluationFrageTyp")]
    public virtual ICollection<ModulEvaluationAntwortText> ModulEvaluationAntwortTexts { get; set; } = new List<ModulEvaluationAntwortText>();

    [InverseProperty("ModulEvaluationFrageTyp")]
    public virtual ICollection<ModulEvaluationFrage> ModulEvaluationFrages { get; set; } = new List<ModulEvaluationFrage>();
}
