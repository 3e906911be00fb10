/*
 * Declares saving and loading of search name setups, using the same master field setup type as the
 * picture path setups.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPersonSearchNameSetupManipulator

    {
        UniLockDBResult Save(List<DomPersonMasterFieldSetup> searchNameSetups,
            dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out List<DomPersonMasterFieldSetup> searchNameSetups);

    }

}
