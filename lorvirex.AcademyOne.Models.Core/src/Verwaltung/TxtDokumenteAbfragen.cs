/*
 * Maps the TxtDokumenteAbfragen table of named queries, each storing SQL text, LINQ text and
 * parameters. Queries reach documents through the TxtRefDokumenteAbfragen join rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TxtDokumenteAbfragen")]
public class TxtDokumenteAbfragen
{
    [Key]
    public int AbfrageId { get; set; }

    public string? AbfrageName { get; set; }

    public string? SQLAbfrage { get; set; }

    public string? LINQAbfrage { get; set; }

    public string? SQLParameter { get; set; }

    /// <summary>
    /// SingleResult is a non-nullable bool, so a new instance starts as false.
    /// </summary>
    public bool SingleResult { get; set; }

    [InverseProperty("Abfragen")]
    public virtual ICollection<TxtRefDokumenteAbfragen> TxtRefDokumenteAbfragens { get; set; } = new List<TxtRefDokumenteAbfragen>();
}
