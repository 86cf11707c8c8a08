/*
 * Validation attribute that fails a property when UserHelper.CheckIsEmailUnique rejects its value.
 * It also advertises an 'emailunique' rule for client-side unobtrusive validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using SYBEVAN.Domain.Helpers.User;

namespace SYBEVAN.Common.Web.Attributes.Validation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class EmailUniqueAttribute : ValidationAttribute, IClientValidatable
    {
        /// <summary>
        /// Returning null is ValidationResult.Success, meaning the value passes; the server-side
        /// check runs on every validation.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (!UserHelper.CheckIsEmailUnique(value))
            {
                return new ValidationResult(ErrorMessage);
            }
            return null;
        }

        public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
        {
            // The client receives only the rule name and message, so a script adapter registered
            // as 'emailunique' has to perform the browser-side check.
            var rule = new ModelClientValidationRule
            {
                ValidationType = "emailunique",
                ErrorMessage = ErrorMessage
            };
            yield return rule;
        }
    }
}
