/*
 * Distinct ULValidationException subtype whose only constructor forwards its message, so handlers
 * can single it out by type.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
    class RemoveBuiltInObjectException : ULValidationException
    {
        public RemoveBuiltInObjectException(string message) : base(message)
        {
        }
    }
}
