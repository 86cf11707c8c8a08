// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.

using System;

namespace Microsoft.Exchange.WebServices.Data
{
    /// The service was used wrongly (no mailbox discovered yet, invalid calendar file, ...).
    public class ServiceLocalException : Exception
    {
        public ServiceLocalException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// AutodiscoverUrl found no mailbox for the e-mail address.
    public class AutodiscoverLocalException : ServiceLocalException
    {
        public AutodiscoverLocalException(string message)
            : base(message)
        {
        }
    }

    /// "Exchange" refused the request (unknown item, invalid recipient, ...).
    public class ServiceResponseException : Exception
    {
        public ServiceResponseException(string message)
            : base(message)
        {
        }
    }
}
