/*
 * Holds a single error detail for API replies: an error type, the same value as an integer code,
 * an optional field name and a list of messages. Setting either ErrorType or ErrorCode updates the
 * other, so both always serialize the same value. Blank field names become null, which leaves them
 * out of the output. Messages are added through filters that skip blank text and duplicates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Unity.Interception.Utilities;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ErrorItem : ResponseItem
    {
        private int? m_ErrorCode;

        private ErrorCodes? m_ErrorType;

        private string m_Field;

        private List<string> m_Message;

        public ErrorItem() { }

        /// <summary>
        /// A default message is added only for NotFound. Any other type starts with an empty
        /// message list.
        /// </summary>
        public ErrorItem(ErrorCodes errorType)
        {
            ErrorType = errorType;
            if (errorType == ErrorCodes.NotFound)
            {
                AddErrorMessage("No ressources matching your parameters.");
            }
        }

        public ErrorItem(ErrorCodes errorType, Guid id)
        {
            ErrorType = errorType;
            if (errorType == ErrorCodes.NotFound)
            {
                AddErrorMessage($"No ressource with id = '{id}' was found.");
            }
        }

        public ErrorItem(ErrorCodes errorCode, string message, string field = null)
        {
            // The Field setter turns the empty string into null, so an omitted field ends up null
            // and is not serialized.
            Field = field ?? string.Empty;
            ErrorType = errorCode;
            AddErrorMessage(message);
        }

        [JsonProperty(Order = 0)]
        [DataMember(Order = 0)]
        public ErrorCodes? ErrorType
        {
            get => m_ErrorType;
            set
            {
                // This assignment runs the ErrorCode setter, which also writes m_ErrorType. For
                // example, NotFound stores both the enum and its integer value.
                ErrorCode = value == null ? null : (int)(ErrorCodes)value;
                m_ErrorType = value;
            }
        }

        [JsonProperty(Order = 1)]
        [DataMember(Order = 1)]
        public int? ErrorCode
        {
            get => m_ErrorCode;
            set
            {
                // This writes the backing field rather than the ErrorType property, which stops
                // the two setters from calling each other forever. Any integer casts to the enum,
                // even one with no named member.
                m_ErrorType = value == null ? null : (ErrorCodes)value.Value;
                m_ErrorCode = value;
            }
        }

        [JsonProperty(Order = 2, NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string Field
        {
            get => m_Field;
            set => m_Field = !string.IsNullOrWhiteSpace(value) ? value : null;
        }

        [JsonProperty(Order = 3)]
        [DataMember(Order = 3)]
        public List<string> ErrorMessages
        {
            // The list is created on first read, so the getter never returns null.
            get => m_Message ?? (m_Message = new List<string>());
            set
            {
                m_Message = value;
            }
        }

        public void AddErrorMessage(string message)
        {
            if (ErrorMessages == null)
            {
                ErrorMessages = new List<string>();
            }

            // Blank messages are dropped, and so are exact duplicates, compared with
            // case-sensitive Contains.
            if (!string.IsNullOrWhiteSpace(message) && !ErrorMessages.Contains(message))
            {
                ErrorMessages.Add(message);
            }
        }

        public void AddErrorMessage(IEnumerable<string> messages)
        {
            if (messages != null)
            {
                // A null sequence is ignored, and each message goes through the single-message
                // filter above.
                messages.ForEach(AddErrorMessage);
            }
        }
    }
}
