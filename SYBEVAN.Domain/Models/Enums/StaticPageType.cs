/*
 * Identifies the site's static content pages, one member for each page.
 */
namespace SYBEVAN.Domain.Models.Enums
{
  public enum StaticPageType
  {
    Home,
    ProblemWithMeetings,
    WhoIsThisFor,
    OurSolution,
    HowMuchTimeCanWeSave,
    PremiumAccess,
    AboutUs,
    ContactUs,
    SuccessStories,
    ExampleAnalytics
  }
}
