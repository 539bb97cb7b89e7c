/*
 * Maps a routing group with a SIP address, telephone, name and default flag, plus its
 * DataBaseRoutingGroupMappings and MetaDataTable collections.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class RoutingGroups
{
    /// <summary>
    /// Creates both collections as empty HashSets, so they are not null on a new instance.
    /// </summary>
    public RoutingGroups()
    {
        this.DataBaseRoutingGroupMappings = new HashSet<DataBaseRoutingGroupMappings>();
        this.MetaDataTable = new HashSet<MetaDataTable>();
    }

    public System.Guid Id { get; set; }
    public string SipAddress { get; set; }
    public string Telephone { get; set; }
    public string Name { get; set; }
    public bool IsDefault { get; set; }

    public virtual ICollection<DataBaseRoutingGroupMappings> DataBaseRoutingGroupMappings { get; set; }
    public virtual ICollection<MetaDataTable> MetaDataTable { get; set; }
}
