/*
 * Builds the body of an API error response: a top-level ErrorType with its integer code and fixed
 * message, plus optional per-field ErrorItem details. The constructors turn Web API model-binding
 * state, FluentValidation failures or ready-made items into details, but only when the detail flag
 * is set; without it the body carries only the type, code and message. Every detail goes through
 * AddErrorItem, which merges items for the same field. Mapping can also change the top-level type:
 * a serialization problem found while mapping overrides ValidationError, and an UnknownError item
 * turns the response into Internal.
 */
using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web.Http.ModelBinding;
using Unity.Interception.Utilities;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03", Name = "ErrorResponseContent")]
    public class ErrorResponseContent
    {
        /// <summary>
        /// Only the backing field is initialized, so ErrorCode stays 0 and Message stays null until
        /// ErrorType is assigned through its setter.
        /// </summary>
        private ErrorType m_errorType = default(ErrorType);
        public ErrorResponseContent()
        {
        }

        /// <summary>
        /// Throws on a null modelState even when details are off.
        /// </summary>
        public ErrorResponseContent(ModelStateDictionary modelState, IEnumerable<ValidationFailure> errors, bool includeErrorDetails = false)
        {
            if (modelState == null)
            {
                throw new ArgumentNullException(nameof(modelState));
            }

            ErrorType = ErrorType.ValidationError;

            if (includeErrorDetails)
            {
                // An "id" entry with an empty error list has nothing to report, so it is removed
                // before mapping.
                if (modelState["id"]?.Errors != null && modelState["id"]?.Errors?.Count == 0)
                {
                    modelState.Remove("id");
                }

                var validationErrors = modelState.Select(MapToErrorInfo).ToList();
                var errorList = errors != null ? errors.Select(MapToErrorInfo).ToList() : null;

                // Model-state items come first, then validator failures. ErrorItem defines no
                // equality of its own, so Union keeps every item, and AddErrorItem later merges
                // entries for the same field.
                var toList = (errorList == null ? validationErrors : validationErrors.Union(errorList)).ToList();

                toList?.Where(x => x.ErrorMessages != null).ForEach(AddErrorItem);

            }
        }

        public ErrorResponseContent(IEnumerable<ValidationFailure> errors, bool includeErrorDetails)
        {
            ErrorType = ErrorType.ValidationError;

            if (includeErrorDetails)
            {
                // When details are requested but there are no failures, Details stays null.
                if (errors == null)
                {
                    return;
                }

                errors.Select(MapToErrorInfo).Where(x => x.ErrorMessages != null).ForEach(AddErrorItem);
            }
        }

        public ErrorResponseContent(ModelStateDictionary modelState, bool shouldIncludeErrorDetail)
        {
            ErrorType = ErrorType.ValidationError;

            if (shouldIncludeErrorDetail)
            {
                if (modelState["id"]?.Errors != null && modelState["id"]?.Errors?.Count == 0)
                {
                    modelState.Remove("id");
                }

                modelState?.Select(MapToErrorInfo).Where(x => x.ErrorMessages != null).ForEach(AddErrorItem);
            }
        }

        public ErrorResponseContent(ErrorType errorType, IEnumerable<ErrorItem> errorItems, bool includeErrorDetails)
        {
            ErrorType = errorType;
            if (includeErrorDetails)
            {
                errorItems.ForEach(AddErrorItem);
            }
            // This check runs after the items are added, so an UnknownError item switches the
            // response to Internal only when details were included. For example,
            // AuthorizationError with such an item ends as Internal with the message "Something
            // happened".
            if (Details != null && Details.Any(x => x.ErrorType == ErrorCodes.UnknownError))
            {
                ErrorType = ErrorType.Internal;
            }
        }

        [DataMember(Order = 0, EmitDefaultValue = false)]
        [JsonProperty(Order = 0, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorType ErrorType
        {
            get { return m_errorType; }
            set
            {
                // The code and message are derived here, so assigning ErrorType keeps all three
                // consistent.
                ErrorCode = (int)value;
                Message = GetDescription(value);
                m_errorType = value;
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

        /// <summary>
        /// Items are keyed by Field, and a null Field matches other null Fields, so all field-less
        /// items collapse into one. On a match the existing item keeps its code unless it had none,
        /// and it gains the new messages without duplicates.
        /// </summary>
        private void AddErrorItem(ErrorItem item)
        {
            if (Details == null)
            {
                Details = new List<ErrorItem>();
            }

            if (Details.Exists(x => x.Field == item.Field))
            {
                int index = Details.FindIndex(x => x.Field == item.Field);
                ErrorItem itemToUpdate = Details[index];
                if (!itemToUpdate.ErrorType.HasValue)
                {
                    itemToUpdate.ErrorType = item.ErrorType;
                }
                itemToUpdate.AddErrorMessage(item.ErrorMessages);
                // The merged item is passed back at its index through AddOrUpdateExisting.
                Details.AddOrUpdateExisting(index, itemToUpdate);
            }
            else
            {
                Details.Add(item);
            }
        }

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
                // Any type not listed here gets the same text as Internal.
                default:
                    return "Something happened";
            }
        }

        #region Private Methods

        private ErrorItem MapToErrorInfo(ValidationFailure item)
        {
            // For the cast to succeed, CustomState must be null or an ErrorCodes value. A blank
            // PropertyName leaves Field null.
            ErrorItem errorInfo = new ErrorItem
            {
                Field = item.PropertyName,
                ErrorType = (ErrorCodes?)item.CustomState
            };

            // A failure tagged SerializationError raises the whole response to SerializationError,
            // overriding the ValidationError set in the constructor.
            if (errorInfo.ErrorType == ErrorCodes.SerializationError)
            {
                ErrorType = ErrorType.SerializationError;
            }

            errorInfo.AddErrorMessage(item.ErrorMessage);
            return errorInfo;
        }

        private ErrorItem MapToErrorInfo(KeyValuePair<string, ModelState> keyState)
        {
            var errors = keyState.Value?.Errors;
            var errorInfo = new ErrorItem
            {
                Field = keyState.Key?.Split('.')?.Skip(1)?.JoinStrings<string>("."),
            };

            var modelError = errors?.FirstOrDefault();
            // Only the first error decides the code. A "Code|text" message wins, then the
            // exception type, and if neither applies the item is marked SerializationError.
            errorInfo.ErrorType = ParseMessageFormat(modelError) ?? ParseExceptionType(modelError) ?? ErrorCodes.SerializationError;
            errorInfo.AddErrorMessage(errors?.Select(ParseExceptionDetails));

            return errorInfo;
        }

        private string ParseExceptionDetails(ModelError valuePair)
        {
            // With an exception, the inner exception's message is preferred. Otherwise the text
            // after the first '|' is used, so "FormatError|Bad date" gives "Bad date", while a
            // message without '|' gives an empty string that AddErrorMessage then drops. Every
            // match of ModelStateMessageCleanPattern is then removed from the result.
            var message = valuePair.Exception != null ? valuePair.Exception.InnerException?.Message ?? valuePair.Exception.Message : valuePair.ErrorMessage.Split('|').Skip(1).JoinStrings<string>("|");
            return WebAPIUtilities.ModelStateMessageCleanPattern.Replace(message, string.Empty);
        }

        private ErrorCodes? ParseExceptionType(ModelError modelError)
        {
            var exception = modelError?.Exception;
            // ArgumentOutOfRangeException and ArgumentNullException are matched before
            // ArgumentException, which would otherwise catch both. A null exception returns null.
            switch (exception)
            {
                case JsonSerializationException _:
                case SerializationException _:
                    // As on the validator path, a serialization failure also sets the response
                    // type to SerializationError.
                    ErrorType = ErrorType.SerializationError;
                    return ErrorCodes.SerializationError;
                case FormatException _:
                    return ErrorCodes.FormatError;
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

            string[] errorSplit = modelError.ErrorMessage.Split('|');
            // A message with no '|' is plain text and carries no code.
            if (errorSplit == null || errorSplit.Length <= 1)
            {
                return null;
            }

            // The part before the first '|' must be an ErrorCodes member name, matched
            // case-sensitively, or a number. "NotFound|No such item" gives NotFound, while
            // "Oops|x" gives null.
            if (Enum.TryParse(errorSplit?.FirstOrDefault(), out ErrorCodes errcode))
            {
                return errcode;
            }

            return null;
        }

        #endregion Private Methods
    }
}
