/*
 * Validation attribute that fails when UserHelper.CheckTheOldPassword returns false, reporting
 * ErrorMessage. It also emits an 'oldpassword' rule for client-side validation.
 */
using SYBEVAN.Domain.Helpers.User;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SYBEVAN.Common.Web.Attributes.Validation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class TheOldPasswordAttribute : ValidationAttribute, IClientValidatable
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Only the property value is passed in, and any comparison with a stored password
            // happens inside UserHelper.
            if (!UserHelper.CheckTheOldPassword(value))
            {
                return new ValidationResult(ErrorMessage);
            }
            return null;
        }

        public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
        {
            // The rule carries no parameters, so the client adapter named 'oldpassword' gets only
            // the error message.
            var rule = new ModelClientValidationRule
            {
                ValidationType = "oldpassword",
                ErrorMessage = ErrorMessage
            };
            yield return rule;
        }
    }
}
