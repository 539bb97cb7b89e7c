/*
 * Joins roles to security rights as an explicit entity keyed by the pair of ids. A role can hold a
 * given right at most once. Both non-nullable ids make the two links required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

[PrimaryKey("RoleId", "SecurityRightId")]
public class vts_tbRoleSecurityRight
{
    [Key]
    public int RoleId { get; set; }

    [Key]
    public int SecurityRightId { get; set; }

    [ForeignKey("RoleId")]
    [InverseProperty("vts_tbRoleSecurityRight")]
    public virtual vts_tbRole Role { get; set; }

    [ForeignKey("SecurityRightId")]
    [InverseProperty("vts_tbRoleSecurityRight")]
    public virtual vts_tbSecurityRight SecurityRight { get; set; }
}
