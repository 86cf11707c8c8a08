// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.

using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    /// The mailbox folders: <root>/<e-mail address, lowercase>/{Calendar,Inbox,Sent Items}.
    /// The root is the appSetting "ExchangeStandInRoot", else the environment variable EXCHANGE_STANDIN_ROOT,
    /// else "App_Data/Exchange"; a relative root is relative to the application base (the web root).
    /// It is read on every call, so it can change while the application runs.
    internal static class MailboxStore
    {
        public const string CalendarFolder = "Calendar";
        public const string InboxFolder = "Inbox";
        public const string SentItemsFolder = "Sent Items";

        private static readonly char[] ForbiddenChars = Path.GetInvalidFileNameChars()
            .Concat(new[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|', ' ', '\t' })
            .ToArray();

        public static string Root
        {
            get
            {
                var root = ConfigurationManager.AppSettings["ExchangeStandInRoot"];
                if (string.IsNullOrWhiteSpace(root))
                {
                    root = Environment.GetEnvironmentVariable("EXCHANGE_STANDIN_ROOT");
                }
                if (string.IsNullOrWhiteSpace(root))
                {
                    root = Path.Combine("App_Data", "Exchange");
                }
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root.Trim()));
            }
        }

        /// The mailbox name of an e-mail address (trimmed, lowercase), or null when it is no usable address.
        public static string Normalize(string address)
        {
            if (address == null)
            {
                return null;
            }
            var mailbox = address.Trim().ToLowerInvariant();
            var at = mailbox.IndexOf('@');
            return at > 0 && at < mailbox.Length - 1 && IsSafeName(mailbox) ? mailbox : null;
        }

        /// True when the name can be a file or folder name inside its folder (no path, no "..").
        public static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".." && name.IndexOfAny(ForbiddenChars) < 0;
        }

        public static string MailboxFolder(string mailbox)
        {
            return Path.Combine(Root, mailbox);
        }

        public static string Folder(string mailbox, string folder)
        {
            return Path.Combine(Root, mailbox, folder);
        }

        public static string Write(string mailbox, string folder, string fileName, string text)
        {
            var directory = Folder(mailbox, folder);
            Directory.CreateDirectory(directory);
            var path = Path.Combine(directory, fileName);
            File.WriteAllText(path, text, new UTF8Encoding(false));
            return path;
        }
    }
}
