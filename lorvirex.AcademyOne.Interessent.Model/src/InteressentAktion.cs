/*
 * Join entity recording one Aktion for one interessent, carrying an optional entry date, an
 * optional Value string and a nullable EMailSent flag.
 */
using System;

namespace lorvirex.AcademyOne.Interessent.Model
{
    public partial class InteressentAktion
    {
        public int InteressentAktionId { get; set; }
        public int INTID { get; set; }
        public int AktionId { get; set; }        
        public DateTime? EintragDatum { get; set; }
        public string? Value { get; set; }
        public bool? EMailSent { get; set; }

        public virtual interessent Interessent { get; set; }
        public virtual Aktion Aktion { get; set; }
    }
}
