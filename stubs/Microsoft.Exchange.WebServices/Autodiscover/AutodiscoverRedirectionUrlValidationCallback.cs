// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    /// Asked by Autodiscover whether it may follow a redirection URL. The stand-in finds mailboxes in folders,
    /// is never redirected and so never calls it.
    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);
}
