/*
 * Maps a resume mode lookup with a byte key and a short description, listing the surveys whose
 * nullable byte ResumeModeID refers to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbResumeMode
{
    [Key]
    public byte ResumeModeID { get; set; }

    [StringLength(50)]
    public string Description { get; set; }

    [InverseProperty("ResumeMode")]
    public virtual ICollection<vts_tbSurvey> vts_tbSurvey { get; set; } = new List<vts_tbSurvey>();
}
