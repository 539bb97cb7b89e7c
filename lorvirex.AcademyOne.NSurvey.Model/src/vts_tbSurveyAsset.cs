/*
 * Maps a named asset of a survey, with a required type label of up to 30 characters and a required
 * name of up to 300. SurveyId is non-nullable, so each asset belongs to exactly one survey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSurveyAsset
{
    [Key]
    public int AssetId { get; set; }

    public int SurveyId { get; set; }

    [Required]
    [StringLength(30)]
    public string AssetType { get; set; }

    [Required]
    [StringLength(300)]
    public string Name { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbSurveyAsset")]
    public virtual vts_tbSurvey Survey { get; set; }
}
