/*
 * Maps a join table between Institut and Connection. The composite key of IDInstitut and
 * ConnectionID lets each pair appear only once, and both navigations are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[PrimaryKey("IDInstitut", "ConnectionID")]
public partial class InstitutConnection
{
    [Key]
    public int IDInstitut { get; set; }

    [Key]
    public int ConnectionID { get; set; }

    [ForeignKey("ConnectionID")]
    [InverseProperty("InstitutConnections")]
    public virtual Connection Connection { get; set; } = null!;

    [ForeignKey("IDInstitut")]
    [InverseProperty("InstitutConnections")]
    public virtual Institut IDInstitutNavigation { get; set; } = null!;
}
