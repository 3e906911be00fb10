/*
 * Builds the top-level error reply: a general ErrorType with its numeric code and a fixed message,
 * plus a list of ErrorItem details. The constructors first set a starting ErrorType, then turn
 * ModelState entries and FluentValidation failures into ErrorItems and merge them by field name.
 * The constructors that map ModelState or validation failures then call SetErrorTypeFromDetails,
 * which may replace the starting type based on the detail codes. The ErrorItem-list constructors
 * keep the type they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Http.ModelBinding;
using FluentValidation.Results;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.SharedLibrary.TypeExtensions;
using Unity.Interception.Utilities;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ErrorResponseContent
    {
        private ErrorType m_ErrorType;

        public ErrorResponseContent()
        {

        }

        /// <summary>
        /// Creates an ErrorResponseContent based on ModelState and validation errors.
        /// </summary>
        /// <param name="modelState">ModelState to base ErrorResponse on.</param>
        /// <param name="errors">Additional validation failures.</param>
        public ErrorResponseContent(ModelStateDictionary modelState, IEnumerable<ValidationFailure> errors)
        {
            // The type is set before the null check, but a null modelState still throws.
            ErrorType = ErrorType.ValidationError;
            if (modelState == null)
            {
                throw new ArgumentNullException(nameof(modelState));
            }

            // The "id" entry is removed unless it holds errors, so an empty "id" entry adds no
            // detail item.
            if (modelState["id"]?.Errors == null || modelState["id"]?.Errors?.Count == 0)
            {
                modelState.Remove("id");
            }

            var errorItems = modelState.Select(MapToErrorInfo).ToList();

            // ErrorItem has no equality override, so Union compares references, and these new
            // items are never dropped. Validation failures come first, so for a field present in
            // both sources their ErrorType is kept and the ModelState messages are appended after
            // them.
            var additionalErrors = errors?.Select(MapToErrorInfo).ToList();
            (additionalErrors?.Union(errorItems) ?? errorItems).ToList().Where(x => x.ErrorMessages != null).ForEach(AddErrorItem);
            SetErrorTypeFromDetails();
        }

        /// <summary>
        /// Creates an ErrorResponseContent based on validation errors.
        /// </summary>
        /// <param name="errorType">Type of error to set.</param>
        /// <param name="errors">Validation failures.</param>
        public ErrorResponseContent(ErrorType errorType, IEnumerable<ValidationFailure> errors)
        {
            ErrorType = errorType;
            // ReSharper disable once PossibleMultipleEnumeration
            errors?.Select(MapToErrorInfo)?.Where(x => x.ErrorMessages != null)?.ForEach(AddErrorItem);
            SetErrorTypeFromDetails();
        }

        /// <summary>
        /// Creates an ErrorResponseContent based on ModelState
        /// </summary>
        /// <param name="modelState">ModelState to base ErrorResponse on.</param>
        public ErrorResponseContent(ModelStateDictionary modelState)
        {
            ErrorType = ErrorType.ValidationError;
            if (modelState["id"]?.Errors == null || modelState["id"]?.Errors?.Count == 0)
            {
                modelState.Remove("id");
            }

            modelState?.Select(MapToErrorInfo)?.Where(x => x.ErrorMessages != null)?.ForEach(AddErrorItem);
            SetErrorTypeFromDetails();
        }

        /// <summary>
        /// Creates an ErrorResponseContent based on validation errors.
        /// </summary>
        /// <param name="errorType">Type of error to set.</param>
        /// <param name="errorItems">Additional error details.</param>
        /// <summary>
        /// The error items go into the reply only when the request may see error details.
        /// </summary>
        public ErrorResponseContent(ErrorType errorType, IEnumerable<ErrorItem> errorItems, bool includeErrorDetails)
            : this(errorType, includeErrorDetails ? errorItems : null)
        {
        }

        /// <summary>
        /// The includeErrorDetails overload passes null here when details are hidden, which leaves
        /// Details null and out of the output. This constructor does not call
        /// SetErrorTypeFromDetails, so the given type stands.
        /// </summary>
        public ErrorResponseContent(ErrorType errorType, IEnumerable<ErrorItem> errorItems)
        {
            ErrorType = errorType;
            errorItems?.ForEach(AddErrorItem);
        }

        [DataMember(Order = 0, EmitDefaultValue = false)]
        [JsonProperty(Order = 0, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorType ErrorType
        {
            get
            {
                return m_ErrorType;
            }
            set
            {
                // Setting the type also sets ErrorCode to its integer value and Message to the
                // fixed description, so code should assign the property, not m_ErrorType.
                ErrorCode = (int)value;
                Message = GetDescription(value);
                m_ErrorType = value;
            }
        }

        /// <summary>
        /// Sets error type from the error codes of the details.
        /// </summary>
        private void SetErrorTypeFromDetails()
        {
            // The checks run in priority order, and the first match wins. For example, details
            // with MissingRights and FormatError give AuthorizationError. If nothing matches, the
            // type set by the constructor, such as ValidationError, is kept.
            if (Details != null)
            {
                if (Details.Any(item => item.ErrorType == ErrorCodes.UnknownError))
                {
                    ErrorType = ErrorType.Internal;
                }
                else if (Details.Any(item => item.ErrorType == ErrorCodes.MissingRights || item.ErrorType == ErrorCodes.RequireHttps))
                {
                    ErrorType = ErrorType.AuthorizationError;
                }
                else if (Details.Any(item => item.ErrorType == ErrorCodes.InvalidCredentials || item.ErrorType == ErrorCodes.MissingOperatorGroupMembership))
                {
                    ErrorType = ErrorType.AuthenticationError;
                }
                else if (Details.Any(item => item.ErrorType == ErrorCodes.SerializationError || item.ErrorType == ErrorCodes.InvalidMediaType || item.ErrorType == ErrorCodes.EmptyRequest || item.ErrorType == ErrorCodes.FormatError))
                {
                    ErrorType = ErrorType.SerializationError;
                }
            }
        }

        [DataMember(Order = 1, EmitDefaultValue = false)]
        [JsonProperty(Order = 1, NullValueHandling = NullValueHandling.Ignore)]
        public int ErrorCode { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        [JsonProperty(Order = 2, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        [JsonProperty(Order = 3, NullValueHandling = NullValueHandling.Ignore)]
        public List<ErrorItem> Details { get; set; }

        private void AddErrorItem(ErrorItem item)
        {
            if (Details == null)
            {
                Details = new List<ErrorItem>();
            }

            // Items with the same Field are merged. The first item's ErrorType is kept unless it
            // is null, and the new messages are appended without duplicates. Null fields compare
            // equal, so all items without a field collapse into one entry.
            if (Details.Exists(x => x.Field == item.Field))
            {
                var existingIndex = Details.FindIndex(x => x.Field == item.Field);
                var existingItem = Details[existingIndex];
                if (existingItem.ErrorType == null)
                {
                    existingItem.ErrorType = item.ErrorType;
                }

                existingItem.AddErrorMessage(item.ErrorMessages);
                Details.AddOrUpdateExisting(existingIndex, existingItem);
            }
            else
            {
                Details.Add(item);
            }
        }

        /// <summary>
        /// Internal and any unlisted value share the same text.
        /// </summary>
        private string GetDescription(ErrorType type)
        {
            switch (type)
            {
                case ErrorType.Internal:
                    return "Something happened";
                case ErrorType.SerializationError:
                    return "Serialization failed";
                case ErrorType.ValidationError:
                    return "Validation failed";
                case ErrorType.AuthenticationError:
                    return "Authentication failed";
                case ErrorType.AuthorizationError:
                    return "Authorization failed";
                default:
                    return "Something happened";
            }
        }

        private ErrorItem MapToErrorInfo(ValidationFailure item)
        {
            // CustomState should hold an ErrorCodes value or null. Null leaves both ErrorType and
            // ErrorCode null, which AddErrorItem can later fill from a merged item with the same
            // field.
            var errorItem = new ErrorItem { Field = item.PropertyName, ErrorType = (ErrorCodes?)item.CustomState };
            errorItem.AddErrorMessage(item.ErrorMessage);

            return errorItem;
        }

        private ErrorItem MapToErrorInfo(KeyValuePair<string, ModelState> keyState)
        {
            var state = keyState.Value?.Errors;
            var modelError = state?.FirstOrDefault();

            // The key loses its first dotted segment, for example "model.Address.Street" becomes
            // "Address.Street". A key with no dot gives an empty string, which becomes a null
            // Field. The code comes from the first error only: first the message prefix, then the
            // exception type, and SerializationError if neither applies.
            var errorItem = new ErrorItem
            {
                Field = keyState.Key?.Split('.').Skip(1).JoinStrings("."),
                ErrorType = ParseMessageFormat(modelError) ?? ParseExceptionType(modelError) ?? ErrorCodes.SerializationError,
            };
            // Messages from every error in the entry are added, not just the first.
            errorItem.AddErrorMessage(state?.Select(ParseExceptionDetails));

            return errorItem;
        }

        private string ParseExceptionDetails(ModelError valuePair)
        {
            // An exception gives its inner message when one exists. Otherwise the text after the
            // first '|' is used, so "RequiredValueNull|Name is required" gives "Name is required".
            // A message with no '|' gives an empty string, which AddErrorMessage drops.
            var exceptionMessage = valuePair.Exception != null
                ? valuePair.Exception.InnerException?.Message ?? valuePair.Exception.Message
                : valuePair.ErrorMessage.Split('|').Skip(1).JoinStrings("|");

            // Filter out minor json exception jargon.
            return WebAPIUtilities.ModelStateMessageCleanPattern.Replace(exceptionMessage, string.Empty);
        }

        /// <summary>
        /// Converts System.Exception to ErrorCodes and returns it if possible.
        /// </summary>
        private ErrorCodes? ParseExceptionType(ModelError modelError)
        {
            // ArgumentOutOfRangeException and ArgumentNullException derive from ArgumentException,
            // so their cases must stay above it or they would map to InvalidArgument.
            switch (modelError?.Exception)
            {
                case JsonSerializationException _:
                case System.Runtime.Serialization.SerializationException _:
                    // This also sets the reply's ErrorType as a side effect. A SerializationError
                    // detail would lead SetErrorTypeFromDetails to the same type anyway, unless a
                    // higher-priority code is present.
                    ErrorType = ErrorType.SerializationError;
                    return ErrorCodes.SerializationError;

                case FormatException _:
                    return ErrorCodes.SerializationError;

                case ArgumentOutOfRangeException _:
                    return ErrorCodes.ValueOutOfRange;

                case ArgumentNullException _:
                    return ErrorCodes.RequiredValueNull;

                case ArgumentException _:
                    return ErrorCodes.InvalidArgument;

                default:
                    return null;
            }
        }

        private ErrorCodes? ParseMessageFormat(ModelError modelError)
        {
            if (modelError?.ErrorMessage == null)
            {
                return null;
            }

            var errorMessages = modelError.ErrorMessage.Split('|');
            // A prefix is needed, so "MissingRights|text" yields MissingRights while plain "text"
            // yields null. Enum.TryParse matches case-sensitively and also accepts a numeric
            // prefix such as "3|text".
            if (errorMessages.Length > 1 && System.Enum.TryParse(errorMessages?.FirstOrDefault(), out ErrorCodes errorCode))
            {
                return errorCode;
            }

            return null;
        }
    }
}
