/*
 * Describes one problem in an error response: a code kept both as an enum and as its integer, an
 * optional field name and a list of distinct messages. These are serialized in a fixed order for
 * both DataContract and Json.NET. Blank field names become null, so they are left out of the
 * output.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using Unity.Interception.Utilities;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03", Name = "ErrorItem")]
    public class ErrorItem
    {
        private int? m_errorCode;
        private ErrorCodes? m_errorType;
        private string m_field;
        private List<string> m_message;

        public ErrorItem()
        {
        }

        /// <summary>
        /// Only NotFound gets a default message; other codes start with an empty list.
        /// </summary>
        public ErrorItem(ErrorCodes errorType)
        {
            ErrorType = errorType;
            if (errorType == ErrorCodes.NotFound)
            {
                AddErrorMessage("No ressource with that [Guid]");
            }
        }

        public ErrorItem(ErrorCodes errcode, string message, string field = null)
        {
            // The Field setter turns the empty string into null, so a missing field is never
            // serialized.
            Field = field ?? string.Empty;
            ErrorType = errcode;
            AddErrorMessage(message);
        }

        [DataMember(Order = 0)]
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(Order = 0)]
        public ErrorCodes? ErrorType
        {
            get { return m_errorType; }
            // Setting either ErrorType or ErrorCode updates the other, so both stay in step
            // whichever one a deserializer fills. For example, ErrorType = NotFound also sets
            // ErrorCode to its integer value, and null clears both.
            set
            {
                m_errorCode = value == null ? null : (int)value;
                m_errorType = value;
            }
        }

        [DataMember(Order = 1)]
        [JsonProperty(Order = 1)]
        public int? ErrorCode
        {
            get { return m_errorCode; }
            set
            {
                // Any integer is cast, even one with no matching ErrorCodes member.
                m_errorType = value == null ? null : (ErrorCodes)value;
                m_errorCode = value;
            }
        }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        [JsonProperty(Order = 2, NullValueHandling = NullValueHandling.Ignore)]
        public string Field
        {
            get { return m_field; }
            set { m_field = !string.IsNullOrWhiteSpace(value) ? value : null; }
        }

        [DataMember(Order = 3)]
        [JsonProperty(Order = 3)]
        public List<string> ErrorMessages
        {
            // The list is created on first read, so the getter never returns null and the list is
            // always serialized, possibly empty.
            get { return m_message ?? (m_message = new List<string>()); }
            set { m_message = value; }
        }

        public void AddErrorMessage(string message)
        {
            if (ErrorMessages == null)
            {
                ErrorMessages = new List<string>();
            }

            // Blank messages and exact duplicates are dropped, so merging items never repeats a
            // line.
            if (!string.IsNullOrWhiteSpace(message) && !ErrorMessages.Contains(message))
            {
                ErrorMessages.Add(message);
            }
        }

        public void AddErrorMessage(IEnumerable<string> messages)
        {
            if (messages == null)
            {
                return;
            }

            // Each entry goes through the single-message overload, so the same filtering applies.
            messages.ForEach(AddErrorMessage);
        }
    }
}
