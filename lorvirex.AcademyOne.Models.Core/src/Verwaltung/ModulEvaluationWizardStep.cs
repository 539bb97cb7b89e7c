/*
 * Maps a wizard step with a title, an Aktiv flag and a Ranking, grouping evaluation questions
 * through their WizardStep key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

/// <summary>
/// There is no Table attribute, so the table name comes from EF Core convention unless the model
/// configuration sets one.
/// </summary>
public class ModulEvaluationWizardStep
{
    [Key]
    public int Id { get; set; }

    public string Titel { get; set; }

    public bool? Aktiv { get; set; }

    public int? Ranking { get; set; }

    [InverseProperty("WizardStepNavigation")]
    public virtual ICollection<ModulEvaluationFrage> ModulEvaluationFrages { get; set; } = new List<ModulEvaluationFrage>();
}
