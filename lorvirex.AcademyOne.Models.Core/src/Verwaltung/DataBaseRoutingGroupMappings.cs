/*
 * Maps a DataBases row to a RoutingGroups row and carries a required mapping value. The nullable
 * DataBasesId and RoutingGroupsId fit EF Core's navigation-name-plus-Id pattern for the two
 * navigations.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class DataBaseRoutingGroupMappings
{
    public Guid Id { get; set; }

    public Guid DatabaseId { get; set; }

    public Guid RoutingGroupId { get; set; }

    public string RoutingGroupMappingValue { get; set; } = null!;

    public Guid? DataBasesId { get; set; }

    public Guid? RoutingGroupsId { get; set; }

    public virtual DataBases? DataBases { get; set; }

    public virtual RoutingGroups? RoutingGroups { get; set; }
}
