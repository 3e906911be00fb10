/*
 * Declares an exception type with no members of its own; each of its four constructors passes its
 * arguments to the matching Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation
{
    public class ULValidationException: Exception
    {
        public ULValidationException()
        {
        }

        public ULValidationException(string message)
            : base(message)
        {
        }

        public ULValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data through the base class; it is protected so
        /// that derived types can call it from their own constructors.
        /// </summary>
        protected ULValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
