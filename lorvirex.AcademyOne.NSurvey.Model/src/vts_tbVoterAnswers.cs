/*
 * Entity for one answer given by a voter. It is keyed by VoterID, AnswerID and SectionNumber
 * together, so the same answer can be stored once per section for the same voter.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    [PrimaryKey("VoterID", "AnswerID", "SectionNumber")]
    public class vts_tbVoterAnswers
    {
        [Key]
        public int VoterID { get; set; }
        [Key]
        public int AnswerID { get; set; }
        [Key]
        public int SectionNumber { get; set; }
        /// <summary>
        /// Stored as the SQL Server ntext type, which sets no length limit here.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string AnswerText { get; set; }
        public int? Ranking { get; set; }

        [ForeignKey("AnswerID")]
        [InverseProperty("vts_tbVoterAnswers")]
        public virtual vts_tbAnswer Answer { get; set; }
        /// <summary>
        /// VoterID acts as both a key part and this foreign key, so every row must point to an
        /// existing voter.
        /// </summary>
        [ForeignKey("VoterID")]
        [InverseProperty("vts_tbVoterAnswers")]
        public virtual vts_tbVoter Voter { get; set; }
    }
}
