/*
 * Maps the "Switchboard Items" table, which needs the Table attribute because of the space in its
 * name. Each row is identified by the composite key SwitchboardID plus ItemNumber.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

[Table("Switchboard Items")]
[PrimaryKey("SwitchboardID", "ItemNumber")]
public partial class Switchboard_Item
{
    [Key]
    public int SwitchboardID { get; set; }

    [Key]
    public short ItemNumber { get; set; }

    [StringLength(255)]
    public string? ItemText { get; set; }

    public short? Command { get; set; }

    [StringLength(255)]
    public string? Argument { get; set; }
}
