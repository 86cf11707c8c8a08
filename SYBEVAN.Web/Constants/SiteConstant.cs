/*
 * Holds the site name as a const, which compilers copy into each caller.
 */
namespace SYBEVAN.Web.Constants
{
    public class SiteConstant
    {
        public const string SiteName = "ProductPortal.example";        
    }
}
