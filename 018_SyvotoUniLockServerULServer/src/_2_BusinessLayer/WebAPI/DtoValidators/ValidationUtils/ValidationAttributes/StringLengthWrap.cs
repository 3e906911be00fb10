/*
 * Wraps the framework's string-length check. It adds an optional minimum length, and its message
 * carries the numeric InvalidArgument code, both bounds and the measured length.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes
{
    public class StringLengthWrap : StringLengthAttribute
    {
        public const string ErrorFormatString = "[{0}] must be between {1} and {2} characters. Recieved {3} characters.";
        public StringLengthWrap(int minimum, int maximum) : base(maximum)
        {
            MinimumLength = minimum;
        }
        /// <summary>
        /// This overload sets only a maximum; the minimum is 0, so the message reads "between 0
        /// and" the maximum.
        /// </summary>
        public StringLengthWrap(int maximum) : base(maximum)
        {
            MinimumLength = 0;
        }

        public int? LenghtRecieved { get; set; }

        public override string FormatErrorMessage(string name)
        {
            return $"{(int)ErrorCodes.InvalidArgument}|" + string.Format(CultureInfo.CurrentCulture,
                            ErrorFormatString,
                             new object[]
                             {
                              name,
                              MinimumLength,
                              MaximumLength,
                              LenghtRecieved
                             });
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The length is measured before the base check, which formats the message on failure.
            // Null gives a null length, and the base accepts null. Example: StringLengthWrap(2, 5)
            // on "abcdefg" reports "must be between 2 and 5 characters. Recieved 7 characters."
            this.LenghtRecieved = ((value as string) ?? value?.ToString())?.Length;
            return base.IsValid(value, validationContext);
        }
    }
}
