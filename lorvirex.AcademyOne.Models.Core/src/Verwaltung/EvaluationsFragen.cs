/*
 * Entity for one question text with a required Aktiv flag and an optional Ranking. Three nullable
 * foreign keys attach it to an EvaluationFrageTyp, an EvaluationTyp and an EvaluationGruppe. The
 * answers to it are collected in EvaluationAntwortens.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("EvaluationsFragen")]
public class EvaluationsFragen
{
    [Key]
    public int EvaluationFrageId { get; set; }

    public string Frage { get; set; }

    /// <summary>
    /// References EvaluationFrageTyp.FrageTypId. The object itself is in TypNavigation.
    /// </summary>
    public int? Typ { get; set; }

    public bool Aktiv { get; set; }

    public int? EvaluationsTyp { get; set; }

    public int? EvaluationsGruppe { get; set; }

    public int? Ranking { get; set; }

    [ForeignKey("EvaluationsGruppe")]
    [InverseProperty("EvaluationsFragens")]
    public virtual EvaluationGruppe EvaluationsGruppeNavigation { get; set; }

    [ForeignKey("EvaluationsTyp")]
    [InverseProperty("EvaluationsFragens")]
    public virtual EvaluationTyp EvaluationsTypNavigation { get; set; }

    [ForeignKey("Typ")]
    [InverseProperty("EvaluationsFragens")]
    public virtual EvaluationFrageTyp TypNavigation { get; set; }

    [InverseProperty("EvaluationFrage")]
    public virtual ICollection<EvaluationAntworten> EvaluationAntwortens { get; set; } = new List<EvaluationAntworten>();
}
