using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators
{
    /// <summary>
    /// Interface for validators of abstract data objects.
    /// </summary>
    /// <typeparam name="TObject">The type of the object.</typeparam>
    public interface IObjectValidator<in TObject> 
    {
        /// <summary>
        /// Validates the specified object.
        /// </summary>
        /// <param name="theObject">The object.</param>
        /// <param name="action">The action.</param>
        /// <param name="severity">The severity.</param>
        /// <returns></returns>
        UniLockDBResult Validate(TObject theObject, PersistenceAction action, FunctionFailSeverity severity);
    }
}
