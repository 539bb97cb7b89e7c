/*
 * Stores a named, required connection string together with a DatabaseType number and an IsDEBUG
 * flag. InstitutConnections collects the InstitutConnection rows whose Connection navigation
 * points to this row.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class Connection
{
    [Key]
    public int IDConnection { get; set; }

    [Required]
    public string Connectionstring { get; set; } = null!;

    public int DatabaseType { get; set; }

    public bool IsDEBUG { get; set; }

    [StringLength(100)]
    public string? ConnectionName { get; set; }

    [InverseProperty("Connection")]
    public virtual ICollection<InstitutConnection> InstitutConnections { get; set; } = new List<InstitutConnection>();
}
