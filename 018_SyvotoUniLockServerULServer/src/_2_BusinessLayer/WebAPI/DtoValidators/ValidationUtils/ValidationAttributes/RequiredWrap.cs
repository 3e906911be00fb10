/*
 * Marks a value as required and puts the numeric RequiredValueNull code and a pipe before the
 * failure message.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes
{
    public class RequiredWrap : RequiredAttribute
    {
        private const string ErrorFormatString = "[{0}] should not be null.";
        /// <summary>
        /// Unlike the base attribute, empty and whitespace strings pass by default, so only null
        /// fails unless false is passed.
        /// </summary>
        public RequiredWrap(bool allowEmptyStrings=true)
        {
            AllowEmptyStrings = allowEmptyStrings;
        }

        public override string FormatErrorMessage(string name)
        {
            // Missing values get the RequiredValueNull code, distinct from the length and format
            // codes.
            return $"{(int)ErrorCodes.RequiredValueNull}|" + string.Format(CultureInfo.CurrentCulture, ErrorFormatString, name);
        }
    }
}
