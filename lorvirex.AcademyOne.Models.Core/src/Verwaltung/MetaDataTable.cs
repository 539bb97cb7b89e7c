/*
 * Describes a row keyed by the Guid Id that holds a caller name, three call numbers, a subject and
 * a country. Each row is tied to one DataBases row through DbId and optionally to one
 * RoutingGroups row, and Caller rows refer back to it.
 */
using System;
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Verwaltung
{
    public partial class MetaDataTable
    {
        public MetaDataTable()
        {
            // Uses a HashSet instead of a list, so adding an object the set already holds has no
            // effect.
            Caller = new HashSet<Verwaltung.Caller>();
        }

        public Guid Id { get; set; }
        public string CallerName { get; set; }
        public string CallNumber { get; set; }
        public string CallNumber2 { get; set; }
        public string CallNumber3 { get; set; }
        public string Subject { get; set; }
        public string Country { get; set; }
        public string DataBaseKeyValue { get; set; }
        /// <summary>
        /// DbId is a non-nullable Guid, so the link to Db is required; EF Core conventions pair it
        /// with the Db navigation by name.
        /// </summary>
        public Guid DbId { get; set; }
        public string RoutingGroupParameter { get; set; }
        public Guid? RoutingGroupsId { get; set; }

        public virtual DataBases Db { get; set; }
        public virtual RoutingGroups RoutingGroups { get; set; }
        public virtual ICollection<Caller> Caller { get; set; }
    }
}
