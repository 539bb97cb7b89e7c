/*
 * Data for one calendar invitation mail. The four strings default to empty instead of null, while
 * Body and IcalDate have no initial value.
 */
using System;

namespace lorvirex.AcademyOne.DomainLayer.Core.ViewModels
{
    public class IcalViewModel
    {
        public string Body { get; set; }
        public DateTime IcalDate { get; set; }
        public string FromMail { get; set; } = string.Empty;
        public string ToMail { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        public string UniqueId { get; set; } = string.Empty;
    }
}
