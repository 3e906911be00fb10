/*
 * Declares saving and loading of DAS groups together with their alarm setup. Load also returns
 * name lists of the control points using the group and of its primary and sub DAS.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IDASGroupManipulator
    {
        UniLockDBResult Save(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// This overload adds a nullable byte groupNumber. The first Save has no group number
        /// parameter. Both default saveToLog and showLog to true.
        /// </summary>
        UniLockDBResult Save(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, byte? groupNumber, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out List<dbBaseTypeName> usedByControlpoints, out List<dbBaseTypeName> primaryDas, out List<dbBaseTypeName> subDas, long oid);
    }
}
