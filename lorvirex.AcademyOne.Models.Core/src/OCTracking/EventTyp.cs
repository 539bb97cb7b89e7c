/*
 * A lookup of named event types. The constructor starts Event as an empty set, so events can be
 * added before any load.
 */
using System.Collections.Generic;

namespace lorvirex.AcademyOne.Models.Core.OCTracking
{
    public class EventTyp
    {
        public EventTyp()
        {
            Event = new HashSet<Event>();
        }

        public int IdeventTyp { get; set; }
        public string EventName { get; set; }

        public virtual ICollection<Event> Event { get; set; }
    }
}
