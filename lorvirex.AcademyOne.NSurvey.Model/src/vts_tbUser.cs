/*
 * Entity Framework Core entity for a user row keyed by UserId, with account, name and email
 * strings capped at 255 characters and two nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.NSurvey.Model
{
    public class vts_tbUser
    {
        [Key]
        public int UserId { get; set; }
        [StringLength(255)]
        public string UserName { get; set; }
        [StringLength(255)]
        public string Password { get; set; }
        [StringLength(255)]
        public string FirstName { get; set; }
        [StringLength(255)]
        public string LastName { get; set; }
        [StringLength(255)]
        public string Email { get; set; }
        /// <summary>
        /// Mapped to the SQL Server datetime column type instead of the default datetime2, so
        /// stored values take that type's range and precision.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? CreationDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? LastLogin { get; set; }
        [StringLength(255)]
        public string PasswordSalt { get; set; }
    }
}
