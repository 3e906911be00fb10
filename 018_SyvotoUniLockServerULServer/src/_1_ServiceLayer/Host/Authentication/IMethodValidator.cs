/*
 * Answers whether a method, given by name as a string, passes validation.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host.Authentication
{
    public interface IMethodValidator
    {
        bool ValidateMethod(string method);
    }
}
