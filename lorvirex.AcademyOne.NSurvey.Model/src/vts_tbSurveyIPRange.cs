/*
 * Maps one address range attached to a survey through its required SurveyId. Both bounds are
 * required non-Unicode text of up to 50 characters, which fits the longest textual IPv6 form of 45
 * characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSurveyIPRange
{
    [Key]
    public int SurveyIPRangeId { get; set; }

    public int SurveyId { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string IPStart { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string IPEnd { get; set; }

    [ForeignKey("SurveyId")]
    [InverseProperty("vts_tbSurveyIPRange")]
    public virtual vts_tbSurvey Survey { get; set; }
}
