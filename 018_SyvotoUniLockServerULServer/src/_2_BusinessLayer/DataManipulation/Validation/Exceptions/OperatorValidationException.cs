/*
 * Validation exception carrying an OperatorValidationError kind and an optional field name, set by
 * both public constructors and prefixed to the standard text by ToString.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
	public class OperatorValidationException : ULValidationException
	{
		public OperatorValidationError ErrorType { get; }
		public string Field { get; set; }

		public OperatorValidationException(OperatorValidationError errorType, string message, string field = null)
			: base(message)
		{
			ErrorType = errorType;
			Field = field;
		}

		public OperatorValidationException(OperatorValidationError errorType, string message, Exception innerException, string field = null)
			: base(message, innerException)
		{
			ErrorType = errorType;
			Field = field;
		}
		protected OperatorValidationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override string ToString()
		{
			// With a null Field, the first line is just the error kind followed by a trailing
			// space.
			return $"{ErrorType} {Field}\n{base.ToString()}";
		}
	}
}
