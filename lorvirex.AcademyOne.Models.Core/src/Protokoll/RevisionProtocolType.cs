/*
 * A lookup of revision log types. The constructor starts its RevisionProtocol collection empty.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class RevisionProtocolType
    {
        public RevisionProtocolType()
        {
            RevisionProtocol = new HashSet<RevisionProtocol>();
        }

        public int RevisionProtocolTypeID { get; set; }
        public string RevisionProtocolTypeName { get; set; }
        public virtual ICollection<RevisionProtocol> RevisionProtocol { get; set; }
    }
}
