using System;
using System.Runtime.Serialization;

namespace Syvoto.SharedLibrary.Exceptions
{
    /// <summary>
    /// The parts of an exception that can cross a service boundary: its type name, message, stack
    /// trace and inner exception.
    /// </summary>
    [DataContract]
    public class UException
    {
        /// <summary>
        /// Full name of the exception's type.
        /// </summary>
        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string StackTrace { get; set; }

        [DataMember]
        public UException InnerException { get; set; }

        /// <summary>
        /// The exception in its serializable form; null for null.
        /// </summary>
        public static UException Get(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }

            return new UException
            {
                ExceptionType = exception.GetType().FullName,
                Message = exception.Message,
                StackTrace = exception.StackTrace,
                InnerException = Get(exception.InnerException)
            };
        }

        public override string ToString()
        {
            string text = ExceptionType + ": " + Message;
            if (InnerException != null)
            {
                text += " ---> " + InnerException;
            }

            if (!string.IsNullOrEmpty(StackTrace))
            {
                text += Environment.NewLine + StackTrace;
            }

            return text;
        }
    }
}
