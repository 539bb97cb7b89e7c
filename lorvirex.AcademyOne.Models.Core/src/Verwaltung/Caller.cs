/*
 * Records one call entry with a required CallerId, a timestamp and a MetaDataGuid. There is no Key
 * attribute, so EF Core's convention makes the Guid Id property the key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung;

public partial class Caller
{
    public Guid Id { get; set; }

    public string CallerId { get; set; } = null!;

    public Guid MetaDataGuid { get; set; }

    public string? MsConversationId { get; set; }

    public string? PAssertedIdentity { get; set; }

    public DateTime CallTime { get; set; }

    public virtual MetaDataTable? MetaDataGu { get; set; }
}
