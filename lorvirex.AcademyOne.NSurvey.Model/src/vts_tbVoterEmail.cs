/*
 * Join entity linking a voter to an email record, keyed by the pair VoterID and EmailID. Only the
 * email side has a navigation property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    [PrimaryKey("VoterID", "EmailID")]
    public class vts_tbVoterEmail
    {
        [Key]
        public int VoterID { get; set; }
        [Key]
        public int EmailID { get; set; }

        [ForeignKey("EmailID")]
        [InverseProperty("vts_tbVoterEmail")]
        public virtual vts_tbEmail Email { get; set; }
    }
}
