/*
 * Extends the framework's minimum-length check. Its message starts with the numeric
 * InvalidArgument code and a pipe, and reports whether a string or an array was checked and its
 * received length. IsValid stores those details on the attribute instance before calling the base
 * check, because the base formats the message through FormatErrorMessage when the check fails.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes
{
    internal class MinLengthWrap : MinLengthAttribute
    {
        private const string ErrorFormatString = "[{0}] has to be type of {1} and must have at least {2} {3}. Recieved {4} {3}.";
        public MinLengthWrap(int length) : base(length)
        { }

        public bool IsCollection { get; set; }
        public string ValueRecieved { get; set; }

        public override string FormatErrorMessage(string name)
        {
            return $"{(int)ErrorCodes.InvalidArgument}|" + string.Format(CultureInfo.CurrentCulture,
                            ErrorFormatString,
                             new object[]
                             {
                              name,
                              IsCollection ? "array" : "string",
                              Length,
                              IsCollection ? "items" : "characters",
                              ValueRecieved
                             });
        }
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null skips the recording, and the base accepts null.
            if (value == null) return base.IsValid(null, validationContext);

            var valueAsString = value as string;
            var valueAsArray = value as Array;

            if (valueAsString != null)
            {
                IsCollection = false;
                ValueRecieved = valueAsString.Length.ToString();
            }
            else if (valueAsArray != null)
            {
                IsCollection = true;
                // Example: a one-item array checked by MinLengthWrap(2) gives "has to be type of
                // array and must have at least 2 items. Recieved 1 items."
                ValueRecieved = valueAsArray.Length.ToString();
            }

            // A value that is neither a string nor an array leaves both properties unchanged from
            // an earlier call.
            return base.IsValid(value, validationContext);
        }
    }
}
