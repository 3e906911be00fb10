/*
 * Stores picture path setup entries with the session making the change and loads them back;
 * saveToLog and showLog default to true.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPicturePathSetupManipulator
    {
        UniLockDBResult Save(List<dbNavnefeltUdfyldning> picturePathSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        UniLockDBResult Load(out List<dbNavnefeltUdfyldning> picturePathSetup);
    }
}
