/*
 * Per-user settings row keyed by UserId. Both flags are nullable, so a missing value stays
 * distinct from false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    public class vts_tbUserSetting
    {
        [Key]
        public int UserId { get; set; }
        public bool? IsAdmin { get; set; }
        public bool? GlobalSurveyAccess { get; set; }
    }
}
