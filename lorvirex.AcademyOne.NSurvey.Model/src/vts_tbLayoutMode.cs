using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Lists the layout modes that questions refer to, each with a description.
/// </summary>
public class vts_tbLayoutMode
{
    /// <summary>
    /// A byte key, so it can hold values from 0 to 255 only.
    /// </summary>
    [Key]
    public byte LayoutModeID { get; set; }

    [StringLength(50)]
    [Unicode(false)]
    public string Description { get; set; }

    [InverseProperty("LayoutMode")]
    public virtual ICollection<vts_tbQuestion> vts_tbQuestion { get; set; } = new List<vts_tbQuestion>();
}
