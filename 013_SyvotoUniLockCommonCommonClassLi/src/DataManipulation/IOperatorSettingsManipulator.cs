/*
 * Declares saving and loading of operator settings, which are looked up by window number, optional
 * instance id and session.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IOperatorSettingsManipulator
    {
        UniLockDBResult Save(OperatorSettings operatorSettings, dbSessionInfo sessionInfo);

        UniLockDBResult Load(int windowNumber, long? instanceId, dbSessionInfo sessionInfo,
            out OperatorSettings operatorSettings);

    }

}
