/*
 * Entity Framework Core entity for one survey respondent, keyed by VoterID. It holds identity
 * strings, timing, validation and resume-progress fields, plus the collection of answers the
 * respondent gave. Nullable reference warnings are turned off for this file, so its string
 * properties carry no null annotations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace lorvirex.AcademyOne.NSurvey.Model
{
    /// <summary>
    /// Declares a non-unique database index named IX_SurveyID on SurveyID, which speeds up lookups
    /// of voters by survey.
    /// </summary>
    [Index("SurveyID", Name = "IX_SurveyID")]
    public class vts_tbVoter
    {
        [Key]
        public int VoterID { get; set; }
        [StringLength(40)]
        public string UID { get; set; }
        public int? SurveyID { get; set; }
        [StringLength(255)]
        public string ContextUserName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? VoteDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? StartDate { get; set; }
        [StringLength(50)]
        public string IPSource { get; set; }
        public bool? Validated { get; set; }
        /// <summary>
        /// The resume fields and ProgressSaveDate are all nullable, so a voter row can exist
        /// without any saved progress.
        /// </summary>
        [StringLength(40)]
        public string ResumeUID { get; set; }
        public int? ResumeAtPageNumber { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? ProgressSaveDate { get; set; }
        public int? ResumeQuestionNumber { get; set; }
        public int? ResumeHighestPageNumber { get; set; }
        [StringLength(50)]
        public string LanguageCode { get; set; }
        public int? STUDID { get; set; }
        [StringLength(50)]
        public string KURSKEY { get; set; }
        public int? TemplateStudiengangPruefungId { get; set; }
        public int? ModulPruefungId { get; set; }
        public int? Punkte { get; set; }
        public string Bemerkung { get; set; }

        /// <summary>
        /// Counterpart of the Voter navigation on vts_tbVoterAnswers, and starts as an empty list
        /// on new instances.
        /// </summary>
        [InverseProperty("Voter")]
        public virtual ICollection<vts_tbVoterAnswers> vts_tbVoterAnswers { get; set; } = new List<vts_tbVoterAnswers>();
    }
}
