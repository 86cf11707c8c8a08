// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.
//
// A calendar is the folder <root>/<e-mail address>/Calendar, one appointment per file <id>.xml; the file name
// without ".xml" is the ItemId.UniqueId. Only <Start> and <End> are required; Address and Name may also be
// written as child elements; IsMeeting defaults to true when there is at least one attendee or resource.
// Dates are read with DateTime.Parse (invariant culture): local time, or converted to local time when an offset
// or "Z" is given. An invalid file makes FindAppointments and Bind throw ServiceLocalException naming it.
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
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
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
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            var mailbox = service.RequireMailbox();
            var file = MailboxStore.IsSafeName(id.UniqueId)
                ? Path.Combine(MailboxStore.Folder(mailbox, MailboxStore.CalendarFolder), id.UniqueId + ".xml")
                : null;
            if (file == null || !File.Exists(file))
            {
                throw new ServiceResponseException(string.Format(
                    "The specified object was not found in the store (no calendar item '{0}' in mailbox {1}).",
                    id.UniqueId, mailbox));
            }
            var appointment = Load(file);
            service.Trace("Bind", file);
            return appointment;
        }

        internal static Appointment Load(string file)
        {
            try
            {
                var root = XDocument.Load(file).Root;
                if (root.Name != "Appointment")
                {
                    throw new FormatException("the root element is <" + root.Name + ">, not <Appointment>");
                }
                var appointment = new Appointment
                {
                    Id = new ItemId(Path.GetFileNameWithoutExtension(file)),
                    Subject = Value(root, "Subject"),
                    Start = Date(root, "Start"),
                    End = Date(root, "End"),
                    Location = Value(root, "Location"),
                    Organizer = root.Element("Organizer") == null
                        ? null
                        : ReadAddress(root.Element("Organizer"), (name, address) => new EmailAddress(name, address)),
                    RequiredAttendees = Attendees(root, "RequiredAttendees"),
                    OptionalAttendees = Attendees(root, "OptionalAttendees"),
                    Resources = Attendees(root, "Resources")
                };
                if (appointment.End < appointment.Start)
                {
                    throw new FormatException("<End> is before <Start>");
                }
                var hasAttendees = appointment.RequiredAttendees
                    .Concat(appointment.OptionalAttendees)
                    .Concat(appointment.Resources)
                    .Any();
                appointment.IsMeeting = Flag(root, "IsMeeting", hasAttendees);
                return appointment;
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException)
            {
                throw new ServiceLocalException(
                    string.Format("The calendar item {0} is invalid: {1}", file, ex.Message), ex);
            }
        }

        /// The attribute, else the child element, trimmed; null when neither exists.
        private static string Value(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            if (attribute != null)
            {
                return attribute.Value.Trim();
            }
            var child = element.Element(name);
            return child == null ? null : child.Value.Trim();
        }

        private static DateTime Date(XElement element, string name)
        {
            var text = Value(element, name);
            if (string.IsNullOrEmpty(text))
            {
                throw new FormatException("<" + name + "> is missing");
            }
            DateTime date;
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out date))
            {
                throw new FormatException("<" + name + "> '" + text + "' is no date");
            }
            return date;
        }

        private static bool Flag(XElement element, string name, bool defaultValue)
        {
            var text = Value(element, name);
            bool flag;
            if (text == null)
            {
                return defaultValue;
            }
            if (!bool.TryParse(text, out flag))
            {
                throw new FormatException("<" + name + "> '" + text + "' is neither true nor false");
            }
            return flag;
        }

        private static T ReadAddress<T>(XElement element, Func<string, string, T> create)
        {
            var address = Value(element, "Address");
            if (string.IsNullOrEmpty(address))
            {
                throw new FormatException("<" + element.Name + "> has no Address");
            }
            return create(Value(element, "Name"), address);
        }

        private static AttendeeCollection Attendees(XElement root, string name)
        {
            var list = root.Element(name);
            var attendees = list == null
                ? Enumerable.Empty<Attendee>()
                : list.Elements("Attendee").Select(a => ReadAddress(a, (n, address) => new Attendee(n, address)));
            return new AttendeeCollection(attendees);
        }
    }

    public class ItemId
    {
        internal ItemId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        public string UniqueId { get; private set; }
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

    public class AttendeeCollection : IEnumerable<Attendee>
    {
        private readonly List<Attendee> attendees;

        internal AttendeeCollection(IEnumerable<Attendee> attendees)
        {
            this.attendees = attendees.ToList();
        }

        public IEnumerator<Attendee> GetEnumerator()
        {
            return attendees.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
