using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class DasGroupConverter
    {
        UniLockDBResult IDASGroupManipulator.Save(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Save(dasGroup, alarmSetup, null, sessionInfo, saveToLog, showLog);
        UniLockDBResult IDASGroupManipulator.Load(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out List<dbBaseTypeName> usedByControlpoints, out List<dbBaseTypeName> primaryDas, out List<dbBaseTypeName> subDas, long oid) => m_DataService.LoadForEdit_DASGruppe(oid, out dasGroup, out alarmSetup, out usedByControlpoints, out primaryDas, out subDas);
    }
}
