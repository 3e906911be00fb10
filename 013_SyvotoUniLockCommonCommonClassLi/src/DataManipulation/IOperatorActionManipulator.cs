/*
 * Declares how operator actions are logged, either alone or with the object before and after a
 * change, with flags that control saving and showing the log.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IOperatorActionManipulator
    {
        UniLockDBResult SaveLog(dbOperatorAction operatorAction, LDBaseType originalObject, LDBaseType updatedObject, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        /// <summary>
        /// This overload logs the action without any before or after object.
        /// </summary>
        UniLockDBResult SaveLog(dbOperatorAction operatorAction, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    }
}
