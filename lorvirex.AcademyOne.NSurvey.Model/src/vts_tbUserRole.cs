/*
 * Join entity assigning roles to users with a composite key of UserId and RoleId. It has no
 * navigation properties, so both values are plain integers.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    [PrimaryKey("UserId", "RoleId")]
    public class vts_tbUserRole
    {
        [Key]
        public int UserId { get; set; }
        [Key]
        public int RoleId { get; set; }
    }
}
