/*
 * Holds layout settings for one TBArt row. These are Top and Left float pairs for the Adr, Betr,
 * Text and TextFlw blocks, an Adr font, header and footer strings, and three nullable flags. Every
 * TB that points here through TBArtID is reachable from the TBs collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBArt")]
[Index("ID", Name = "TBArt$ID")]
public partial class TBArt
{
    [Key]
    public int ID { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    /// <summary>
    /// All position and size values are nullable floats with no unit stated here, so code reading
    /// them must handle null.
    /// </summary>
    public float? AdrTop { get; set; }

    public float? AdrLeft { get; set; }

    [StringLength(50)]
    public string? AdrFontName { get; set; }

    public float? AdrFontSize { get; set; }

    public float? BetrTop { get; set; }

    public float? BetrLeft { get; set; }

    public float? TextTop { get; set; }

    public float? TextLeft { get; set; }

    public float? TextFlwTop { get; set; }

    public float? TextFlwLeft { get; set; }

    public bool? Adresse { get; set; }

    public bool? AdresseStd { get; set; }

    public bool? OrtDatum { get; set; }

    [StringLength(255)]
    public string? Kopfzeile1 { get; set; }

    [StringLength(255)]
    public string? Kopfzeileff { get; set; }

    [StringLength(255)]
    public string? Fusszeile1 { get; set; }

    [StringLength(255)]
    public string? Fusszeileff { get; set; }

    [StringLength(255)]
    public string? NameAnzeige { get; set; }

    public float? OrtDatumTop { get; set; }

    [InverseProperty("TBArt")]
    public virtual ICollection<TB> TBs { get; set; } = new List<TB>();
}
