/*
 * Replaces FluentValidation's built-in English messages with texts that, for most comparison,
 * format and predicate validators, also echo the received value. Each AddTranslation call stores a
 * text under the "en" culture and a built-in validator key. FluentValidation fills the brace
 * placeholders with the property name, the value and the validator's own arguments when it reports
 * a failure. Only "en" entries are set here; texts for other cultures stay as the library defines
 * them.
 */
using FluentValidation.Resources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils
{
    public class ValidationDefaultErrorMessageProvider : LanguageManager
    {
        #region WebAPI English
        /// <summary>
        /// Every entry is registered in the constructor, so an instance is complete as soon as it
        /// is built.
        /// </summary>
        public ValidationDefaultErrorMessageProvider()
        {
            // Doubled braces in these interpolated strings become single braces, so
            // FluentValidation receives placeholders such as {PropertyName}; no C# values are
            // interpolated.
            base.AddTranslation("en", "EmailValidator", $"{{PropertyName}} is not a valid email address. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "GreaterThanOrEqualValidator", $"{{PropertyName}} must be greater than or equal to '{{ComparisonValue}}'. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "GreaterThanValidator", $"{{PropertyName}} must be greater than '{{ComparisonValue}}'. Recieved {{PropertyName}}={{PropertyValue}}");
            // The length messages use MinLength, MaxLength and TotalLength, where TotalLength is
            // the measured length of the value.
            base.AddTranslation("en", "LengthValidator", $"{{PropertyName}} must be between {{MinLength}} and {{MaxLength}} characters. Received value {{TotalLength}} characters.");
            base.AddTranslation("en", "MinimumLengthValidator", $"The length of {{PropertyName}} must be at least {{MinLength}} characters. Received {{TotalLength}} characters.");
            base.AddTranslation("en", "MaximumLengthValidator", $"The length of {{PropertyName}} must be {{MaxLength}} characters or fewer. Received {{TotalLength}} characters.");
            base.AddTranslation("en", "LessThanOrEqualValidator", $"{{PropertyName}} must be less than or equal to '{{ComparisonValue}}'. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "LessThanValidator", $"{{PropertyName}} must be less than '{{ComparisonValue}}'. Recieved {{PropertyName}}={{PropertyValue}}");
            // Unlike most entries, the not-empty and not-null messages leave out the received
            // value.
            base.AddTranslation("en", "NotEmptyValidator", $"{{PropertyName}} should not be empty.");
            base.AddTranslation("en", "NotEqualValidator", $"{{PropertyName}} should not be equal to '{{ComparisonValue}}'. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "NotNullValidator", $"{{PropertyName}} should not be null.");
            base.AddTranslation("en", "PredicateValidator", $"The specified condition was not met for {{PropertyName}}. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "AsyncPredicateValidator", $"The specified condition was not met for {{PropertyName}}. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "RegularExpressionValidator", $"{{PropertyName}} is not in the correct format. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "EqualValidator", $"{{PropertyName}} should be equal to '{{ComparisonValue}}'. Recieved {{PropertyName}}={{PropertyValue}}");
            // The exact-length message takes the required length from the MaxLength placeholder.
            base.AddTranslation("en", "ExactLengthValidator", $"{{PropertyName}} must be {{MaxLength}} characters in length. Received value {{TotalLength}} characters.");
            // From and To are the bounds of the between validators; the exclusive variant also
            // rejects both end values.
            base.AddTranslation("en", "InclusiveBetweenValidator", $"{{PropertyName}} must be between {{From}} and {{To}}. Received {{PropertyName}}={{PropertyValue}}.");
            base.AddTranslation("en", "ExclusiveBetweenValidator", $"{{PropertyName}} must be between {{From}} and {{To}} (exclusive). Received {{PropertyName}}={{PropertyValue}}.");
            base.AddTranslation("en", "CreditCardValidator", $"{{PropertyName}} is not a valid credit card number. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "ScalePrecisionValidator", $"{{PropertyName}} may not be more than {{expectedPrecision}} digits in total, with allowance for {{expectedScale}} decimals. {{digits}} digits and {{actualScale}} decimals were found. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "EmptyValidator", $"{{PropertyName}} should be empty. Recieved {{PropertyName}}={{PropertyValue}}");
            base.AddTranslation("en", "NullValidator", $"{{PropertyName}} should be null. Recieved {{PropertyName}}={{PropertyValue}}");
            // This is a plain string, not an interpolated one, so its single braces already reach
            // FluentValidation as placeholders.
            base.AddTranslation("en", "EnumValidator", "{PropertyName} has a range of values which does not include '{PropertyValue}'.");
        }
        #endregion
    }
}
