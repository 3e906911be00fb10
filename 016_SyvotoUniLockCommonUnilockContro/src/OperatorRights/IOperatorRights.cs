/*
 * Contract for a control that is given an object type, a sub-object type and, through
 * SetOperatorRights, the AccessRight to apply to them.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.OperatorRights
{
    public interface IOperatorRights
    {
        UniLockObjectType ObjectType { get; set; }

        UniLockObjectType SubObjectType { get; set; }

        void SetOperatorRights(AccessRight accessRight);
    }
}
