/*
 * A tracking event row with its time, event type id, course key and a free text value.
 * OCTrackingContext maps it and links it to EventTyp through IdeventTyp.
 */
using System;

namespace lorvirex.AcademyOne.Models.Core.OCTracking
{
    public class Event
    {
        public int Idevent { get; set; }
        public DateTime Date { get; set; }
        public int IdeventTyp { get; set; }
        public string KursId { get; set; }
        public string Value { get; set; }

        public virtual EventTyp IdeventTypNavigation { get; set; }
    }
}
