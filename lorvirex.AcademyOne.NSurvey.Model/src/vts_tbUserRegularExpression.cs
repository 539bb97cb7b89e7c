/*
 * Join entity linking a user to a regular expression, keyed by the pair UserId and
 * RegularExpressionId, so each pair can appear only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    [PrimaryKey("UserId", "RegularExpressionId")]
    public class vts_tbUserRegularExpression
    {
        [Key]
        public int UserId { get; set; }
        [Key]
        public int RegularExpressionId { get; set; }

        /// <summary>
        /// RegularExpressionId acts as the foreign key, and InverseProperty ties this navigation to
        /// the vts_tbUserRegularExpression collection on vts_tbRegularExpression.
        /// </summary>
        [ForeignKey("RegularExpressionId")]
        [InverseProperty("vts_tbUserRegularExpression")]
        public virtual vts_tbRegularExpression RegularExpression { get; set; }
    }
}
