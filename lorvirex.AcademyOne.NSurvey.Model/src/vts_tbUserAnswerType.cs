/*
 * Join entity linking a user to an answer type. The PrimaryKey attribute makes UserId and
 * AnswerTypeId one composite key, so each pair can appear only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    [PrimaryKey("UserId", "AnswerTypeId")]
    public class vts_tbUserAnswerType
    {
        [Key]
        public int UserId { get; set; }
        [Key]
        public short AnswerTypeId { get; set; }

        /// <summary>
        /// AnswerTypeId acts as the foreign key, and InverseProperty ties this navigation to the
        /// vts_tbUserAnswerType collection on vts_tbAnswerType.
        /// </summary>
        [ForeignKey("AnswerTypeId")]
        [InverseProperty("vts_tbUserAnswerType")]
        public virtual vts_tbAnswerType AnswerType { get; set; }
    }
}
