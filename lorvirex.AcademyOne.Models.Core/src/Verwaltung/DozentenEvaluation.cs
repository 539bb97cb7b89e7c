/*
 * Entity for one evaluation of a SeminarDoz, whose required DozentId ties each row to exactly one
 * of them. It holds two date-only values, an optional EvaluationsTyp number, a title and a string
 * named ForeignKey of up to 100 characters. The EvaluationAntworten rows that point at it through
 * DozentEvaluationId are collected in EvaluationAntwortens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("DozentenEvaluation")]
public class DozentenEvaluation
{
    [Key]
    public int DozentenEvaluationId { get; set; }

    [StringLength(100)]
    public string ForeignKey { get; set; }

    public int DozentId { get; set; }

    /// <summary>
    /// The date column type keeps only the calendar date, so any time part is lost on saving.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime? Datum { get; set; }

    public int? EvaluationsTyp { get; set; }

    [Column(TypeName = "date")]
    public DateTime? BezugsDatum { get; set; }

    [StringLength(500)]
    public string Titel { get; set; }

    [ForeignKey("DozentId")]
    [InverseProperty("DozentenEvaluations")]
    public virtual SeminarDoz Dozent { get; set; }

    [InverseProperty("DozentEvaluation")]
    public virtual ICollection<EvaluationAntworten> EvaluationAntwortens { get; set; } = new List<EvaluationAntworten>();
}
