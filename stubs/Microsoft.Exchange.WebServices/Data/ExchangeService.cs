// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.
//
// A mailbox is the folder <root>/<e-mail address, trimmed, lowercase>, with Calendar, Inbox and Sent Items in it.
// The root is the appSetting "ExchangeStandInRoot", else the environment variable EXCHANGE_STANDIN_ROOT; a relative
// root is relative to the application base (the web root). It is read on every call.

using System;
using System.Collections.ObjectModel;
using System.Configuration;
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

    /// Exchange checked the password; the stand-in has no passwords and accepts any credentials.
    public class WebCredentials
    {
        public WebCredentials(string username, string password, string domain)
        {
        }
    }

    /// Thrown when there is no mailbox for an address or when sending without recipients.
    public class ServiceLocalException : Exception
    {
        public ServiceLocalException(string message)
            : base(message)
        {
        }
    }

    /// A connection to one mailbox: AutodiscoverUrl picks the mailbox folder, the other calls use it.
    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
        }

        public WebCredentials Credentials { get; set; }

        /// With a flag set, every call writes one line to the console (as EWS traces to the console).
        public bool TraceEnabled { get; set; }

        public TraceFlags TraceFlags { get; set; }

        /// The mailbox found by AutodiscoverUrl.
        internal string Mailbox { get; private set; }

        /// Finds the mailbox of the address: fails when <root>/<address> is no folder.
        public void AutodiscoverUrl(string emailAddress,
            AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            var folder = Folder(emailAddress);
            if (!Directory.Exists(folder))
            {
                throw new ServiceLocalException(string.Format(
                    "The Autodiscover service couldn't be located: there is no mailbox folder {0}.", folder));
            }
            Mailbox = MailboxName(emailAddress);
            Trace("AutodiscoverUrl", string.Format("{0} -> {1}", emailAddress, folder));
        }

        /// The appointments of the calendar folder overlapping the view (Start < view end and End > view start),
        /// by start time.
        public FindItemsResults<Appointment> FindAppointments(WellKnownFolderName parentFolderName,
            CalendarView calendarView)
        {
            var folder = Folder(Mailbox, parentFolderName.ToString());
            var files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : new string[0];
            var appointments = files.Select(Appointment.Load)
                .Where(a => a.Start < calendarView.EndDate && a.End > calendarView.StartDate)
                .OrderBy(a => a.Start).ThenBy(a => a.Id.UniqueId, StringComparer.Ordinal)
                .ToList();
            Trace("FindAppointments", string.Format("{0:s} - {1:s}: {2} in {3}",
                calendarView.StartDate, calendarView.EndDate, appointments.Count, folder));
            return new FindItemsResults<Appointment> { Items = new Collection<Appointment>(appointments) };
        }

        internal static string MailboxName(string address)
        {
            return address.Trim().ToLowerInvariant();
        }

        /// <root>/<mailbox of the address>[/<folder>].
        internal static string Folder(string address, string folder = "")
        {
            var root = ConfigurationManager.AppSettings["ExchangeStandInRoot"] ?? Environment.GetEnvironmentVariable("EXCHANGE_STANDIN_ROOT");
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root, MailboxName(address), folder);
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
        public Collection<TItem> Items { get; internal set; }
    }
}
