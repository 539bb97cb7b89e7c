/*
 * Maps an evaluation question with its text, ordering and flags. It has optional links to a
 * question type and a wizard step, and lists the answers given to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("ModulEvaluationFrage")]
public class ModulEvaluationFrage
{
    [Key]
    public int ModulEvaluationFrageId { get; set; }

    /// <summary>
    /// Mapped to the database type text instead of the provider's default string type.
    /// </summary>
    [Column(TypeName = "text")]
    public string Frage { get; set; }

    public int? WizardStep { get; set; }

    public bool? Freigabe { get; set; }

    public bool? Pflicht { get; set; }

    public int? ModulEvaluationFrageTypId { get; set; }

    public int? Ranking { get; set; }

    [ForeignKey("ModulEvaluationFrageTypId")]
    [InverseProperty("ModulEvaluationFrages")]
    public virtual ModulEvaluationFrageTyp ModulEvaluationFrageTyp { get; set; }

    /// <summary>
    /// WizardStep is the int foreign key to ModulEvaluationWizardStep.Id. The navigation needs a
    /// different name because C# does not allow two members called WizardStep.
    /// </summary>
    [ForeignKey("WizardStep")]
    [InverseProperty("ModulEvaluationFrages")]
    public virtual ModulEvaluationWizardStep WizardStepNavigation { get; set; }

    [InverseProperty("ModulEvaluationFrage")]
    public virtual ICollection<ModulEvaluationAntworten> ModulEvaluationAntwortens { get; set; } = new List<ModulEvaluationAntworten>();
}
