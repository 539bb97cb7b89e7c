/*
 * Maps a token issued for a survey, holding the required text of up to 40 non-Unicode characters,
 * a used flag and an optional voter id that has no navigation here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSurveyToken
{
    [Key]
    public int TokenId { get; set; }

    public int SurveyId { get; set; }

    [Required]
    [StringLength(40)]
    [Unicode(false)]
    public string Token { get; set; }

    /// <summary>
    /// Stored as SQL date, so the time of day is dropped; a token created at 14:30 reads back at
    /// midnight of the same day.
    /// </summary>
    [Column(TypeName = "date")]
    public DateTime CreationDate { get; set; }

    public bool Used { get; set; }

    public int? VoterId { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbSurveyToken")]
    public virtual vts_tbSurvey Survey { get; set; }
}
