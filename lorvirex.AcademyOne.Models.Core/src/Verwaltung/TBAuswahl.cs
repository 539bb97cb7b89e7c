/*
 * Maps a TBAuswahl entry that may belong to one TB and may be classified by one TBAuswahlArt
 * through the Auswahl column. Its text is stored in three forms: plain Text, TextRTF and the
 * binary TextSVWord.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("TBAuswahl")]
[Index("Abhaengigkeit", Name = "TBAuswahl$AbhaengigkeitID")]
[Index("TBID", Name = "TBAuswahl$GrID")]
[Index("ID", Name = "TBAuswahl$ID")]
[Index("Auswahl", Name = "TBAuswahl$TBAuswahlArtTBAuswahl")]
[Index("TBID", Name = "TBAuswahl$TBTBAuswahl")]
public partial class TBAuswahl
{
    [Key]
    public int ID { get; set; }

    public int? TBID { get; set; }

    [StringLength(255)]
    public string? Name { get; set; }

    public int? Auswahl { get; set; }

    /// <summary>
    /// This is a nullable bool, not a reference, so the index on it covers only true, false and
    /// null.
    /// </summary>
    public bool? Abhaengigkeit { get; set; }

    public int? Rank { get; set; }

    /// <summary>
    /// Text and TextRTF have no length limit, so they map to unbounded string columns.
    /// </summary>
    public string? Text { get; set; }

    [StringLength(50)]
    public string? FontName { get; set; }

    public float? FontSize { get; set; }

    public string? TextRTF { get; set; }

    public bool? Blocksatz { get; set; }

    public byte[]? TextSVWord { get; set; }

    [ForeignKey("Auswahl")]
    [InverseProperty("TBAuswahls")]
    public virtual TBAuswahlArt? AuswahlNavigation { get; set; }

    [ForeignKey("TBID")]
    [InverseProperty("TBAuswahls")]
    public virtual TB? TB { get; set; }
}
