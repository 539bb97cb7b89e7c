/*
 * A property bag with the same five columns as Switchboard_Item but no annotations, so it declares
 * no key, table name or length limits itself.
 */
namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class SwitchboardItems
{
    public int SwitchboardId { get; set; }

    public short ItemNumber { get; set; }

    public string? ItemText { get; set; }

    public short? Command { get; set; }

    public string? Argument { get; set; }
}
