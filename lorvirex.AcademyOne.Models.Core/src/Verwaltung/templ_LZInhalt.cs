/*
 * Named, ranked content item that may belong to one templ_LZDetail and then appears in its
 * templ_LZInhalts collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("templ_LZInhalt")]
[Index("ID", Name = "templ_LZInhalt$ID1")]
[Index("templ_LZDetailID", Name = "templ_LZInhalt$LZID")]
[Index("templ_LZDetailID", Name = "templ_LZInhalt${66586945-89F7-40FB-82A2-72EBB69F7921}")]
public class templ_LZInhalt
{
    [Key]
    public int ID { get; set; }

    /// <summary>
    /// Nullable foreign key, so an item can exist without a detail; two non-unique indexes cover
    /// it.
    /// </summary>
    public int? templ_LZDetailID { get; set; }

    [StringLength(255)]
    public string Name { get; set; }

    public int? Rank { get; set; }

    [ForeignKey("templ_LZDetailID")]
    [InverseProperty("templ_LZInhalts")]
    public virtual templ_LZDetail templ_LZDetail { get; set; }
}
