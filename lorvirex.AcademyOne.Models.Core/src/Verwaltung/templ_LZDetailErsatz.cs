/*
 * Links a templ_LZDetail to an ErsatzID: templ_LZDID optionally references the detail, while
 * ErsatzID is a plain nullable int without a navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_LZDetailErsatz")]
[Index("templ_LZDID", Name = "templ_LZDetailErsatz$FK_templLZDetailErsatz-LZDID_ON_templLZDetail-ID")]
[Index("ID", Name = "templ_LZDetailErsatz$ID")]
[Index("templ_LZDID", Name = "templ_LZDetailErsatz$LZDID")]
[Index("ErsatzID", Name = "templ_LZDetailErsatz$LZDID1")]
[Index("ErsatzID", Name = "templ_LZDetailErsatz${E3F228A6-FEDA-4A3C-B2E0-AB94ADDF9B94}")]
public class templ_LZDetailErsatz
{
    [Key]
    public int ID { get; set; }

    public int? templ_LZDID { get; set; }

    public int? ErsatzID { get; set; }

    [ForeignKey("templ_LZDID")]
    [InverseProperty("templ_LZDetailErsatzs")]
    public virtual templ_LZDetail templ_LZD { get; set; }
}
