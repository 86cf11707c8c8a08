// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices): Exchange is replaced by mailbox folders
// (see README.md). Only the members SYBEVAN calls exist.

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    /// Asked by Autodiscover whether it may follow a redirection URL; the stand-in is never redirected.
    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);
}
