// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Exchange.WebServices.Autodiscover;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion
    {
        Exchange2007_SP1
    }

    [Flags]
    public enum TraceFlags : long
    {
        All = long.MaxValue
    }

    public enum WellKnownFolderName
    {
        Calendar
    }

    public abstract class ExchangeCredentials
    {
    }

    /// Exchange checked the password; the stand-in has no passwords and accepts any credentials.
    public class WebCredentials : ExchangeCredentials
    {
        public WebCredentials(string username, string password, string domain)
        {
        }
    }

    /// A connection to one mailbox: AutodiscoverUrl picks the mailbox folder, the other calls use it.
    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
        }

        public ExchangeCredentials Credentials { get; set; }

        /// With a flag set, every call writes one line to the console (as EWS traces to the console).
        public bool TraceEnabled { get; set; }

        public TraceFlags TraceFlags { get; set; }

        /// The mailbox found by AutodiscoverUrl (lowercase e-mail address), null before.
        internal string Mailbox { get; private set; }

        /// Finds the mailbox of the address: fails with AutodiscoverLocalException when <root>/<address> is no
        /// folder. The stand-in is never redirected, so the callback is never asked.
        public void AutodiscoverUrl(string emailAddress,
            AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            var mailbox = MailboxStore.Normalize(emailAddress);
            if (mailbox == null)
            {
                throw new AutodiscoverLocalException(
                    string.Format("The e-mail address '{0}' is formed incorrectly.", emailAddress));
            }
            var folder = MailboxStore.MailboxFolder(mailbox);
            if (!Directory.Exists(folder))
            {
                throw new AutodiscoverLocalException(string.Format(
                    "The Autodiscover service couldn't be located: there is no mailbox folder {0}.", folder));
            }
            Mailbox = mailbox;
            Trace("AutodiscoverUrl", string.Format("{0} -> {1}", emailAddress, folder));
        }

        /// The appointments of the calendar folder overlapping the view (Start < view end and End > view start),
        /// by start time.
        public FindItemsResults<Appointment> FindAppointments(WellKnownFolderName parentFolderName,
            CalendarView calendarView)
        {
            if (calendarView == null)
            {
                throw new ArgumentNullException("calendarView");
            }
            var mailbox = RequireMailbox();
            if (calendarView.EndDate < calendarView.StartDate)
            {
                throw new ServiceLocalException("EndDate must be greater than StartDate.");
            }
            var folder = MailboxStore.Folder(mailbox, parentFolderName.ToString());
            var appointments = new List<Appointment>();
            var total = 0;
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder))
                {
                    if (!string.Equals(Path.GetExtension(file), ".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    total++;
                    var appointment = Appointment.Load(file);
                    if (appointment.Start < calendarView.EndDate && appointment.End > calendarView.StartDate)
                    {
                        appointments.Add(appointment);
                    }
                }
            }
            Trace("FindAppointments", string.Format(CultureInfo.InvariantCulture, "{0} {1:s} - {2:s}: {3} of {4} in {5}",
                mailbox, calendarView.StartDate, calendarView.EndDate, appointments.Count, total, folder));
            var sorted = appointments
                .OrderBy(a => a.Start)
                .ThenBy(a => a.Id.UniqueId, StringComparer.Ordinal);
            return new FindItemsResults<Appointment>(sorted);
        }

        internal string RequireMailbox()
        {
            if (Mailbox == null)
            {
                throw new ServiceLocalException(
                    "The Url property on the ExchangeService object must be set (call AutodiscoverUrl first).");
            }
            if (!Directory.Exists(MailboxStore.MailboxFolder(Mailbox)))
            {
                throw new ServiceResponseException(
                    string.Format("The SMTP address {0} has no mailbox associated with it.", Mailbox));
            }
            return Mailbox;
        }

        internal void Trace(string operation, string message)
        {
            if (TraceEnabled && TraceFlags != 0)
            {
                Console.Out.WriteLine("EWS stand-in {0:s} {1}: {2}", DateTime.Now, operation, message);
            }
        }
    }

    public class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        internal DateTime StartDate { get; private set; }

        internal DateTime EndDate { get; private set; }
    }

    public class FindItemsResults<TItem>
    {
        internal FindItemsResults(IEnumerable<TItem> items)
        {
            Items = new Collection<TItem>(items.ToList());
        }

        public Collection<TItem> Items { get; private set; }
    }
}
