/*
 * Plain data holders that DataContractJsonSerializer fills from calendar and user-info JSON
 * responses. Each class keeps the JSON members in private fields whose names match the JSON keys,
 * and exposes read-only properties over them. CalendarEvents holds an array of CalendarEvent. Each
 * CalendarEvent holds creator and organizer records, start and end DateTimeDto values and an
 * Attendee array. Timestamps arrive as strings and are parsed on every property read, so text that
 * does not parse becomes DateTime.MinValue instead of an error.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace SYBEVAN.Common.GoogleIntegration.DTO
{
    /// <summary>
    /// One entry of an event's attendees array; responseStatus is kept as the raw string from the
    /// JSON.
    /// </summary>
    [DataContract]
    public class Attendee
    {
        [DataMember] private string email;
        [DataMember] private string displayName;
        [DataMember] private bool organizer;
        [DataMember] private bool self;
        [DataMember] private string responseStatus;

        /// <summary>
        /// The deserializer fills the fields without running a constructor, so this internal
        /// constructor only stops code outside the assembly from creating instances.
        /// </summary>
        internal Attendee()
        {
        }

        public string Email
        {
            get { return email; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public bool Organizer
        {
            get { return organizer; }
        }

        public bool Self
        {
            get { return self; }
        }

        public string ResponseStatus
        {
            get { return responseStatus; }
        }
    }

    [DataContract]
    public class CalendarEvent
    {
        /// <summary>
        /// Fields such as kind, etag and id have no property below; they are still read from the
        /// JSON but not exposed.
        /// </summary>
        [DataMember] private string kind;
        [DataMember] private string etag;
        [DataMember] private string id;
        [DataMember] private string status;
        [DataMember] private string created;
        [DataMember] private string updated;
        [DataMember] private string summary;
        [DataMember] private string description;
        [DataMember] private ShortUserInformation creator;
        [DataMember] private ShortUserInformation organizer;
        [DataMember] private DateTimeDto start;
        [DataMember] private DateTimeDto end;
        [DataMember] private Attendee[] attendees;

        internal CalendarEvent()
        {
        }

        public string Status
        {
            get { return status; }
        }

        public ShortUserInformation Creator
        {
            get { return creator; }
        }

        public ShortUserInformation Organizer
        {
            get { return organizer; }
        }

        /// <summary>
        /// Start and End come from the nested DateTimeDto, so a missing or unparseable dateTime
        /// yields DateTime.MinValue.
        /// </summary>
        public DateTime Start
        {
            get { return start.DateTime; }
        }

        public DateTime End
        {
            get { return end.DateTime; }
        }

        /// <summary>
        /// Parses the updated string with DateTime.TryParse under the current culture on each read;
        /// a null or malformed value returns DateTime.MinValue rather than throwing.
        /// </summary>
        public DateTime Update
        {
            get
            {
                DateTime parsedTime;
                if (DateTime.TryParse(updated, out parsedTime))
                {
                    return parsedTime;
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Same parsing rule as Update, applied to the created string.
        /// </summary>
        public DateTime Created
        {
            get
            {
                DateTime parsedTime;
                if (DateTime.TryParse(created, out parsedTime))
                {
                    return parsedTime;
                }
                return DateTime.MinValue;
            }
        }

        public string Summary
        {
            get { return summary; }
        }

        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Returns the deserialized array itself, so it is null when the JSON has no attendees key.
        /// </summary>
        public Attendee[] Attendees
        {
            get { return attendees; }
        }
    }

    [DataContract]
    public class CalendarEvents
    {
        [DataMember] private string kind;
        [DataMember] private string etag;
        [DataMember] private string summary;
        [DataMember] private string updated;
        [DataMember] private string timeZone;
        /// <summary>
        /// nextSyncToken and timeZone are deserialized but no property exposes them.
        /// </summary>
        [DataMember] private string nextSyncToken;
        [DataMember] private CalendarEvent[] items;

        internal CalendarEvents()
        {
        }

        public DateTime Update
        {
            get
            {
                DateTime parsedTime;
                if (DateTime.TryParse(updated, out parsedTime))
                {
                    return parsedTime;
                }
                return DateTime.MinValue;
            }
        }

        public string Summary
        {
            get { return summary; }
        }

        /// <summary>
        /// Builds a new array on every read with only the events whose status equals "confirmed"
        /// exactly, case included. For example, one confirmed and two cancelled events give a
        /// one-element array.
        /// </summary>
        public CalendarEvent[] Events
        {
            get { return items.Where(x => x.Status.Equals("confirmed")).ToArray(); }
        }
    }

    /// <summary>
    /// Wraps the object that carries a dateTime string; any other keys in that JSON object are
    /// ignored by the serializer.
    /// </summary>
    [DataContract]
    public class DateTimeDto
    {
        [DataMember] private string dateTime;

        public DateTime DateTime
        {
            get
            {
                DateTime parsedTime;
                if (DateTime.TryParse(dateTime, out parsedTime))
                {
                    return parsedTime;
                }
                return DateTime.MinValue;
            }
        }
    }

    [DataContract]
    public class ShortUserInformation
    {
        [DataMember] private string email;
        [DataMember] private string displayName;

        internal ShortUserInformation()
        {
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public string Email
        {
            get { return email; }
        }
    }

    /// <summary>
    /// Field names follow the user-info JSON keys, including the snake_case given_name and
    /// family_name, which are exposed as GivenName and FamilyName.
    /// </summary>
    [DataContract]
    public class User
    {
        [DataMember] private string id;
        [DataMember] private string name;
        [DataMember] private string email;
        [DataMember] private string given_name;
        [DataMember] private string family_name;
        [DataMember] private string picture;
        [DataMember] private string locale;

        internal User()
        {
        }

        public string Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Email
        {
            get { return email; }
        }

        public string GivenName
        {
            get { return given_name; }
        }

        public string FamilyName
        {
            get { return family_name; }
        }

        public string Picture
        {
            get { return picture; }
        }

        public string Locale
        {
            get { return locale; }
        }
    }
}
