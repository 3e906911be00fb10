/*
 * Wraps the framework's range check so its message starts with the numeric InvalidDate code and a
 * pipe, and echoes the value that was received.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes
{
    internal class RangeWrap : RangeAttribute
    {
        private const string ErrorFormatString = "[{0}] must be between {1} and {2}. Recieved [{0}]={3}.";

        public RangeWrap(int minimum, int maximum) : base(minimum, maximum)
        {}
        public RangeWrap(double minimum, double maximum) : base(minimum, maximum)
        {}
        /// <summary>
        /// The base attribute converts the string bounds to the given type before comparing.
        /// </summary>
        public RangeWrap(Type type, string minimum, string maximum) : base(type, minimum, maximum)
        {}

        public string ValueRecieved { get; set; }

        public override string FormatErrorMessage(string name)
        {
            return $"{(int)ErrorCodes.InvalidDate}|" + String.Format(CultureInfo.CurrentCulture, ErrorFormatString,
                new object[]
                {
                    name,
                    Minimum,
                    Maximum,
                    ValueRecieved
                });
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The value is recorded before the base check because the base calls
            // FormatErrorMessage on failure. Null stays null, and the base accepts null. Example:
            // RangeWrap(0, 23) on 25 gives "[Name] must be between 0 and 23. Recieved [Name]=25."
            ValueRecieved = value as string ?? value?.ToString();
            return base.IsValid(value, validationContext);
        }
    }
}
