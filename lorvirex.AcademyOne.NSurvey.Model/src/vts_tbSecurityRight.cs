/*
 * Maps a security right with its description and the role join rows that grant it, forming the
 * other side of the role-to-right link.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbSecurityRight
{
    [Key]
    public int SecurityRightId { get; set; }

    [StringLength(255)]
    public string Description { get; set; }

    [InverseProperty("SecurityRight")]
    public virtual ICollection<vts_tbRoleSecurityRight> vts_tbRoleSecurityRight { get; set; } = new List<vts_tbRoleSecurityRight>();
}
