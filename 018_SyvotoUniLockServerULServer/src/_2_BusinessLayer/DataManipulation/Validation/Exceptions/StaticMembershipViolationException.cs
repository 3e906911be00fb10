/*
 * Distinct ULValidationException subtype whose only constructor forwards its message to the base,
 * so handlers can catch it separately.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
    class StaticMembershipViolationException : ULValidationException
    {
        public StaticMembershipViolationException(string message)
            : base(message)
        {
        }
    }
}
