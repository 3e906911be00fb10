/*
 * Extends the framework's maximum-length check. Its message starts with the numeric
 * InvalidArgument code and a pipe, and says whether a string or an array was checked and how long
 * it was. IsValid stores those details on the attribute instance before calling the base check.
 * The base calls FormatErrorMessage when the check fails, so the details must be stored first.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes
{
    public class MaxLengthWrap : MaxLengthAttribute
    {
        private const string ErrorFormatString = "[{0}] has to be type of {1} and must have {2} {3} or fewer. Recieved {4} {3}.";
        public MaxLengthWrap(int length) : base(length)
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
            // Null skips the recording, and the base accepts null, so no message is built.
            if (value == null) return base.IsValid(null, validationContext);

            var valueAsString = value as string;
            var valueAsArray = value as Array;

            if (valueAsString != null)
            {
                IsCollection = false;
                // Example: "abcdef" against length 4 gives "[Name] has to be type of string and
                // must have 4 characters or fewer. Recieved 6 characters." after the code prefix.
                ValueRecieved = valueAsString.Length.ToString();
            }
            else if (valueAsArray != null)
            {
                IsCollection = true;
                ValueRecieved = valueAsArray.Length.ToString();
            }

            // A value that is neither a string nor an array leaves both properties as an earlier
            // call set them.
            return base.IsValid(value, validationContext);
        }
    }
}
