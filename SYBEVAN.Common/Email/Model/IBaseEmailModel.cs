/*
 * Contract shared by every email model: the logo URL, home page link and support link, which
 * EmailFactory substitutes for ${LogoPath}, ${LinkHomePage} and ${LinkSupport}.
 */
namespace SYBEVAN.Common.Email.Model
{
    public interface IBaseEmailModel
    {
        string LogoPath { get; set; }

        string LinkHomePage { get; set; }

        string LinkSupport { get; set; }
    }
}
