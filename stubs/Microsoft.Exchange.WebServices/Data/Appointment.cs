// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.
//
// A calendar is the folder <root>/<e-mail address>/Calendar, one appointment per file <id>.xml; the file name
// without ".xml" is the ItemId.UniqueId. Only <Start> and <End> are required; IsMeeting defaults to true when
// there is at least one attendee or resource. Dates are read with DateTime.Parse (invariant culture): local
// time, or converted to local time when an offset or "Z" is given.
//
//   <Appointment>
//     <Subject>Sprint review</Subject>
//     <Start>2024-05-14T10:00:00</Start>
//     <End>2024-05-14T11:30:00</End>
//     <Location>Room 2</Location>
//     <IsMeeting>true</IsMeeting>
//     <Organizer Address="alice@example.com" Name="Alice Martin" />
//     <RequiredAttendees>
//       <Attendee Address="bob@example.com" Name="Bob Durand" />
//     </RequiredAttendees>
//     <OptionalAttendees>
//       <Attendee Address="carol@partner.org" Name="Carol Smith" />
//     </OptionalAttendees>
//     <Resources>
//       <Attendee Address="room2@example.com" Name="Room 2" />
//     </Resources>
//   </Appointment>

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Appointment
    {
        private Appointment()
        {
        }

        public ItemId Id { get; private set; }

        public string Subject { get; private set; }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public string Location { get; private set; }

        public bool IsMeeting { get; private set; }

        public EmailAddress Organizer { get; private set; }

        public AttendeeCollection RequiredAttendees { get; private set; }

        public AttendeeCollection OptionalAttendees { get; private set; }

        public AttendeeCollection Resources { get; private set; }

        /// Reads the appointment again from the calendar of the service's mailbox.
        public static Appointment Bind(ExchangeService service, ItemId id)
        {
            var file = Path.Combine(ExchangeService.Folder(service.Mailbox, "Calendar"), id.UniqueId + ".xml");
            var appointment = Load(file);
            service.Trace("Bind", file);
            return appointment;
        }

        internal static Appointment Load(string file)
        {
            var root = XDocument.Load(file).Root;
            var organizer = root.Element("Organizer");
            var appointment = new Appointment
            {
                Id = new ItemId { UniqueId = Path.GetFileNameWithoutExtension(file) },
                Subject = Value(root, "Subject"),
                Start = Date(root, "Start"),
                End = Date(root, "End"),
                Location = Value(root, "Location"),
                Organizer = organizer == null ? null : new EmailAddress((string)organizer.Attribute("Name"), (string)organizer.Attribute("Address")),
                RequiredAttendees = Attendees(root, "RequiredAttendees"),
                OptionalAttendees = Attendees(root, "OptionalAttendees"),
                Resources = Attendees(root, "Resources")
            };
            var isMeeting = Value(root, "IsMeeting");
            appointment.IsMeeting = isMeeting == null
                ? appointment.RequiredAttendees.Concat(appointment.OptionalAttendees).Concat(appointment.Resources).Any()
                : bool.Parse(isMeeting);
            return appointment;
        }

        /// The child element's text, trimmed; null when there is no such element.
        private static string Value(XElement element, string name)
        {
            var child = element.Element(name);
            return child == null ? null : child.Value.Trim();
        }

        private static DateTime Date(XElement element, string name)
        {
            return DateTime.Parse(Value(element, name), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
        }

        private static AttendeeCollection Attendees(XElement root, string name)
        {
            var list = root.Element(name);
            var attendees = list == null
                ? new Attendee[0]
                : list.Elements("Attendee").Select(a => new Attendee((string)a.Attribute("Name"), (string)a.Attribute("Address"))).ToArray();
            return new AttendeeCollection(attendees);
        }
    }

    public class ItemId
    {
        public string UniqueId { get; internal set; }
    }

    public class EmailAddress
    {
        internal EmailAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }
    }

    public class Attendee : EmailAddress
    {
        internal Attendee(string name, string address)
            : base(name, address)
        {
        }
    }

    public class AttendeeCollection : ReadOnlyCollection<Attendee>
    {
        internal AttendeeCollection(Attendee[] attendees)
            : base(attendees)
        {
        }
    }
}
