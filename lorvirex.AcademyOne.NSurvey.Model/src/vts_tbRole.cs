/*
 * Maps a role with a non-Unicode name of up to 255 characters; the role's security rights are
 * reached through its vts_tbRoleSecurityRight join rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

public class vts_tbRole
{
    [Key]
    public int RoleId { get; set; }

    [StringLength(255)]
    [Unicode(false)]
    public string RoleName { get; set; }

    [InverseProperty("Role")]
    public virtual ICollection<vts_tbRoleSecurityRight> vts_tbRoleSecurityRight { get; set; } = new List<vts_tbRoleSecurityRight>();
}
