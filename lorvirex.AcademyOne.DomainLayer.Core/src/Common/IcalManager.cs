/*
 * Builds an iCalendar meeting-request text for a single 15-minute event, either from an
 * IcalViewModel or from the same fields passed one by one. The result is meant as the ical
 * argument of MailManager.SendMail, or is null when any step throws.
 */
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;

namespace lorvirex.AcademyOne.DomainLayer.Core.Common;

public class IcalManager
{
    public static string CreateIcal(IcalViewModel viewModel)
    {
        // Only unpacks the view model into the field-based overload.
        return CreateIcal(viewModel.UniqueId, viewModel.Subject, viewModel.Body, viewModel.IcalDate,
            viewModel.FromMail, viewModel.ToMail);
    }

    public static string CreateIcal(string uniqueId, string betreff, string body, DateTime alarmDatum,
        string senderMail, string empfaengerMail)
    {
        try
        {
            // Method REQUEST marks the calendar as an invitation asking for a reply, matching the
            // method parameter that SendMail puts on the text/calendar content type.
            var calendar = new Calendar
            {
                Method = "REQUEST"
            };

            // Throws when the host does not know this zone id, and the catch then turns that into
            // a null result.
            calendar.AddTimeZone(TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time"));

            var calendarEvent = new CalendarEvent
            {
                Start = new CalDateTime(alarmDatum),
                End = new CalDateTime(alarmDatum.AddMinutes(15.0)),
                Priority = 1,
                Name = "VEVENT",
                Description = body ?? string.Empty,
                Uid = uniqueId,
                Class = "PUBLIC",
                Sequence = 0,
                Summary = betreff,
                Created = new CalDateTime(DateTime.UtcNow)
            };

            calendarEvent.AddProperty("X-MICROSOFT-CDO-BUSYSTATUS", "FREE");
            calendarEvent.AddProperty("X-MICROSOFT-CDO-INTENDEDSTATUS", "FREE");

            var attendee = new Attendee("MAILTO:" + empfaengerMail)
            {
                CommonName = empfaengerMail,
                Rsvp = true
            };

            calendarEvent.Organizer = new Organizer
            {
                CommonName = betreff,
                Value = new Uri("mailto:" + senderMail)
            };

            calendarEvent.Attendees.Add(attendee);
            calendar.Events.Add(calendarEvent);

            var serializer = new CalendarSerializer(new SerializationContext());
            return serializer.SerializeToString(calendar);
        }
        catch
        {
            // Any failure yields null instead of an exception, so callers must check the result
            // before mailing it.
            return null;
        }
    }
}
