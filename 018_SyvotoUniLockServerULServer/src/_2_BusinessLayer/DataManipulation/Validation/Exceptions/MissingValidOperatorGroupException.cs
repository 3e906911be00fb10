/*
 * Validation exception that adds nothing to ULValidationException; its constructors only pass an
 * optional message and inner exception straight through to the base.
 */
using System;
using System.Security.Permissions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
	public class MissingValidOperatorGroupException : ULValidationException
	{
		public MissingValidOperatorGroupException()
		{
		}

		public MissingValidOperatorGroupException(string message)
			: base(message)
		{
		}

		public MissingValidOperatorGroupException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
