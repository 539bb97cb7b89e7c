/*
 * A revision log entry with its message, user, related document and corrector ids, and execution
 * time. Everything except the key may be null, and RevisionProtocolTyp links to
 * RevisionProtocolType.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.Protokoll
{
    public class RevisionProtocol
    {
        public int RevisionProtocolID { get; set; }
        public int? RevisionProtocolTyp { get; set; }
        public string ProtocolMessage { get; set; }
        public string ExecutedByUser { get; set; }
        public int? RelatedDocumentID { get; set; }
        public int? RelatedKorrektorID { get; set; }
        public DateTime? ExecutionTime { get; set; }

        public virtual RevisionProtocolType RevisionProtocolTypNavigation { get; set; }
    }
}
