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
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    public class EmailMessage
    {
        private readonly ExchangeService service;

        public EmailMessage(ExchangeService service)
        {
            this.service = service;
            ToRecipients = new EmailAddressCollection();
        }

        public EmailAddressCollection ToRecipients { get; private set; }

        public string Subject { get; set; }

        public MessageBody Body { get; set; }

        public void Send()
        {
            var recipients = ToRecipients.Addresses.Select(a => a.Trim()).ToList();
            if (recipients.Count == 0)
            {
                throw new ServiceLocalException("At least one recipient is required.");
            }
            var now = DateTimeOffset.Now;
            var fileName = now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "-"
                + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
            var text = "From: " + service.Mailbox + "\n"
                + "To: " + string.Join(", ", recipients) + "\n"
                + "Subject: " + Subject + "\n"
                + "Date: " + now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture) + "\n"
                + "\n"
                + Body.Text;
            foreach (var recipient in recipients)
            {
                Write(ExchangeService.Folder(recipient, "Inbox"), fileName, text);
            }
            Write(ExchangeService.Folder(service.Mailbox, "Sent Items"), fileName, text);
        }

        private void Write(string folder, string fileName, string text)
        {
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, fileName);
            File.WriteAllText(path, text, new UTF8Encoding(false));
            service.Trace("Send", path);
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
        internal List<string> Addresses { get; } = new List<string>();

        public void Add(string smtpAddress)
        {
            Addresses.Add(smtpAddress);
        }

        public void AddRange(IEnumerable<string> smtpAddresses)
        {
            Addresses.AddRange(smtpAddresses);
        }
    }
}
