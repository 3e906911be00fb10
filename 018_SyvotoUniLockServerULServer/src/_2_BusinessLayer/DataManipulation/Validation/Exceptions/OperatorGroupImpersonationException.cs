/*
 * Validation exception that defines no extra members; each constructor simply hands its optional
 * message and inner exception on to the ULValidationException base.
 */
using System;
using System.Security.Permissions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
	public class OperatorGroupImpersonationException : ULValidationException
	{
		public OperatorGroupImpersonationException()
		{
		}

		public OperatorGroupImpersonationException(string message)
			: base(message)
		{
		}

		public OperatorGroupImpersonationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
