/*
 * Turns an email model into an HTML body. It loads the template file named after the model's
 * runtime type and substitutes the model's public property values into it. The class name picks
 * the file and each property name picks a placeholder, so renaming either side silently breaks the
 * match.
 */
using System;
using System.Reflection;
using System.Web.Hosting;
using Core.Logging;
using SYBEVAN.Common.Constants;
using SYBEVAN.Common.Email.Model;

namespace SYBEVAN.Common.Email
{
    static class EmailFactory
    {
        private readonly static Logger Logger = new Logger();

        public static string GenerateEmailBody(IBaseEmailModel emailModel)
        {
            // The runtime type decides both the template and the properties read, not
            // IBaseEmailModel. For example, a SignUpFree instance loads
            // Content\EmailTemplate\SignUpFree.html under the application's physical root.
            Type type = emailModel.GetType();
            string name = type.Name;
            string directory = HostingEnvironment.ApplicationPhysicalPath + @"Content\EmailTemplate\";
            string filepath = directory + name + ".html";

            if (!System.IO.File.Exists(filepath))
            {
                Logger.Error(new System.IO.FileLoadException(),
                    string.Format(EmailConstant.FileNotFoundMessageTemplate, name, filepath));
                // A missing template is logged and gives an empty string instead of an exception,
                // so callers carry on and send an empty body.
                return string.Empty;
            }

            string mailTemplate = System.IO.File.ReadAllText(filepath);
            var propertyInfos = type.GetProperties();

            foreach (var propertyInfo in propertyInfos)
            {
                var propName = propertyInfo.Name;
                var propValue = propertyInfo.GetValue(emailModel);
                // Each ${Name} is replaced by that property's value, and Convert.ToString turns
                // null into an empty string. Values are inserted unescaped, and placeholders with
                // no matching property stay in the output as written.
                mailTemplate = mailTemplate.Replace("${"+propName+"}", Convert.ToString(propValue));
            }
            return mailTemplate;
        }
    }
}
