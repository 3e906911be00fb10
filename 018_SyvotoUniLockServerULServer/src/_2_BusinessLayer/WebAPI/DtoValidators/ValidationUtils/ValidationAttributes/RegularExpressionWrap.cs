/*
 * Wraps the framework's pattern check. It records the received text before the base match runs, so
 * the failure message the base builds through FormatErrorMessage can quote it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes
{
    /// <summary>
    /// Reports pattern mismatches with the FormatError code and quotes both the pattern and the
    /// received text.
    /// </summary>
    public class RegularExpressionWrap : RegularExpressionAttribute
    {
        private const string ErrorFormatString = "[{0}] must match the pattern '{1}'. Recieved '{2}'.";

        public string OptionalName { get; }
        public string ValueRecieved { get; set; }

        /// <summary>
        /// When optionalName is given, it replaces the member name in the message.
        /// </summary>
        public RegularExpressionWrap(string pattern, string optionalName=null) : base(pattern) {
            OptionalName = optionalName;
        }

        public override string FormatErrorMessage(string name)
        {
            return $"{(int)ErrorCodes.FormatError}|" + String.Format(CultureInfo.CurrentCulture, ErrorFormatString, OptionalName ?? name, Pattern, ValueRecieved);
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The base attribute accepts null and empty strings and requires the whole text to
            // match the pattern.
            this.ValueRecieved = value as string ?? value?.ToString();
            return base.IsValid(value, validationContext);
        }
    }
}
