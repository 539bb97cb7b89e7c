/*
 * Describes one configured data source. It has a name, a required connection string, optional
 * command text, a rank, an Enabled flag, an optional AgeMonth and a set of Col-prefixed strings,
 * of which only ColCallerName is required. It belongs to one DatabaseTypes row through the Guid
 * DbType.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class DataBases
{
    public Guid Id { get; set; }

    public string Name { get; set; } = null!;

    public string ConnectionString { get; set; } = null!;

    public string? CommandText { get; set; }

    public string? Caption { get; set; }

    public int Rank { get; set; }

    public string? ColTable { get; set; }

    public string? ColTelNumber { get; set; }

    public string? ColTelNumber2 { get; set; }

    public string? ColTelNumber3 { get; set; }

    public string ColCallerName { get; set; } = null!;

    public string? ColDatabaseKey { get; set; }

    public string? ColText { get; set; }

    public string? ColDate { get; set; }

    public string? ColRoutingGroupParameter { get; set; }

    public string? ColCountry { get; set; }

    public int? AgeMonth { get; set; }

    public Guid DbType { get; set; }

    public bool Enabled { get; set; }

    public virtual DatabaseTypes DbTypeNavigation { get; set; } = null!;

    /// <summary>
    /// Both collections start as a HashSet, so adding the same instance twice keeps only one entry.
    /// </summary>
    public virtual ICollection<DataBaseRoutingGroupMappings> DataBaseRoutingGroupMappings { get; set; } = new HashSet<DataBaseRoutingGroupMappings>();

    public virtual ICollection<MetaDataTable> MetaDataTable { get; set; } = new HashSet<MetaDataTable>();
}
