/*
 * Validation attribute that passes only when the value is the boolean true, with a matching
 * 'checkboxistrue' rule for client-side unobtrusive validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SYBEVAN.Common.Web.Attributes.Validation
{
    public class MustBeTrueAttribute : ValidationAttribute, IClientValidatable
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // null, false and any value that is not a bool all fail.
            bool isChecked = value is bool && (bool)value;
            if (isChecked)
            {
                return null;
            }
            return new ValidationResult(ErrorMessage);
        }

        public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
        {
            // The rule carries no parameters, so the adapter named 'checkboxistrue' gets only the
            // error message.
            var rule = new ModelClientValidationRule
            {
                ValidationType = "checkboxistrue",
                ErrorMessage = ErrorMessage
            };
            yield return rule;
        }
    }
}
