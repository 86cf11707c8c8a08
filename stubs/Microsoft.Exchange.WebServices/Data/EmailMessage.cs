// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.
//
// Send writes one text file <yyyyMMddHHmmssfff>-<8 hex digits>.txt (UTF-8, "\n" line ends) into
// <root>/<recipient>/Inbox for each recipient (the folders are created as needed) and into
// <root>/<sender>/Sent Items; the sender is the mailbox found by AutodiscoverUrl. All copies have the same name:
//
//   From: alice@example.com
//   To: bob@example.com, carol@partner.org
//   Subject: Meeting moved
//   Date: 2024-05-14T10:00:00+02:00
//
//   <p>the HTML body</p>

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    public class EmailMessage
    {
        private readonly ExchangeService service;

        public EmailMessage(ExchangeService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            this.service = service;
            ToRecipients = new EmailAddressCollection();
        }

        public EmailAddressCollection ToRecipients { get; private set; }

        public string Subject { get; set; }

        public MessageBody Body { get; set; }

        public void Send()
        {
            var sender = service.RequireMailbox();
            var recipients = ToRecipients.Addresses.Select(a => a.Address).ToList();
            if (recipients.Count == 0)
            {
                throw new ServiceResponseException("At least one recipient is required.");
            }
            var mailboxes = new List<string>();
            foreach (var recipient in recipients)
            {
                var mailbox = MailboxStore.Normalize(recipient);
                if (mailbox == null)
                {
                    throw new ServiceResponseException(
                        string.Format("At least one recipient isn't valid: '{0}'.", recipient));
                }
                if (!mailboxes.Contains(mailbox))
                {
                    mailboxes.Add(mailbox);
                }
            }

            var now = DateTimeOffset.Now;
            var fileName = now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "-"
                + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
            var text = new StringBuilder()
                .Append("From: ").Append(sender).Append('\n')
                .Append("To: ").Append(OneLine(string.Join(", ", recipients.Select(r => r.Trim())))).Append('\n')
                .Append("Subject: ").Append(OneLine(Subject)).Append('\n')
                .Append("Date: ").Append(now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture)).Append('\n')
                .Append('\n')
                .Append(Body == null ? "" : Body.Text)
                .ToString();

            foreach (var mailbox in mailboxes)
            {
                var path = MailboxStore.Write(mailbox, MailboxStore.InboxFolder, fileName, text);
                service.Trace("Send", path);
            }
            var sent = MailboxStore.Write(sender, MailboxStore.SentItemsFolder, fileName, text);
            service.Trace("Send", sent);
        }

        private static string OneLine(string value)
        {
            return (value ?? "").Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }
    }

    public class MessageBody
    {
        public MessageBody(string text)
        {
            Text = text;
        }

        internal string Text { get; private set; }
    }

    public class EmailAddressCollection
    {
        private readonly List<EmailAddress> addresses = new List<EmailAddress>();

        internal IEnumerable<EmailAddress> Addresses
        {
            get { return addresses; }
        }

        public EmailAddress Add(string smtpAddress)
        {
            var address = new EmailAddress(null, smtpAddress);
            addresses.Add(address);
            return address;
        }

        public void AddRange(IEnumerable<string> smtpAddresses)
        {
            if (smtpAddresses == null)
            {
                throw new ArgumentNullException("smtpAddresses");
            }
            foreach (var smtpAddress in smtpAddresses)
            {
                Add(smtpAddress);
            }
        }
    }
}
