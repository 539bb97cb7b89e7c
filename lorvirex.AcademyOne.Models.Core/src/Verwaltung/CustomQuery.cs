/*
 * Keeps a stored query under a key of up to 100 characters, with its description text and optional
 * SQL and LINQ command strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("CustomQuery")]
public partial class CustomQuery
{
    [Key]
    public int Id { get; set; }

    public string? AbfrageText { get; set; }

    [StringLength(100)]
    public string? Schluessel { get; set; }

    public string? SQLCommand { get; set; }

    public string? LINQCommand { get; set; }
}
