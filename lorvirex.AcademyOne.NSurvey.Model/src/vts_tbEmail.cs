using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.NSurvey.Model;

/// <summary>
/// Stores an email address once. Invitation log entries, invitation queue entries and voter links
/// reference it by EmailID.
/// </summary>
public class vts_tbEmail
{
    [Key]
    public int EmailID { get; set; }

    /// <summary>
    /// Nullable, with at most 150 characters held in a non-Unicode column.
    /// </summary>
    [StringLength(150)]
    [Unicode(false)]
    public string Email { get; set; }

    /// <summary>
    /// Each collection pairs with the Email navigation on its class and starts as an empty list.
    /// </summary>
    [InverseProperty("Email")]
    public virtual ICollection<vts_tbInvitationLog> vts_tbInvitationLog { get; set; } = new List<vts_tbInvitationLog>();

    [InverseProperty("Email")]
    public virtual ICollection<vts_tbInvitationQueue> vts_tbInvitationQueue { get; set; } = new List<vts_tbInvitationQueue>();

    [InverseProperty("Email")]
    public virtual ICollection<vts_tbVoterEmail> vts_tbVoterEmail { get; set; } = new List<vts_tbVoterEmail>();
}
