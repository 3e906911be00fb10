/*
 * Validation exception with no state of its own; its optional message and inner cause go unchanged
 * to the ULValidationException base.
 */
using System;
using System.Security.Permissions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
    public class InsufficientOperatorRights : ULValidationException
	{
		public InsufficientOperatorRights()
		{
		}

		public InsufficientOperatorRights(string message)
			: base(message)
		{
		}

		public InsufficientOperatorRights(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
