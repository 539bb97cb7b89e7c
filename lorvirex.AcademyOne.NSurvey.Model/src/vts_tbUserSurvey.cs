/*
 * Join entity linking a user to a survey, keyed by the pair UserId and SurveyId. Its only
 * navigation, Survey, follows SurveyId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    [PrimaryKey("UserId", "SurveyId")]
    public class vts_tbUserSurvey
    {
        [Key]
        public int UserId { get; set; }
        [Key]
        public int SurveyId { get; set; }

        [ForeignKey("SurveyId")]
        [InverseProperty("vts_tbUserSurvey")]
        public virtual vts_tbSurvey Survey { get; set; }
    }
}
