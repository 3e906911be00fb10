/*
 * Declares saving and loading of the environment setup, plus a check on whether PIN codes can be
 * made unique.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IEnvironmentSetupManipulator
    {
        UniLockDBResult Save(dbIndstillingsOmgivelse environmentSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out dbIndstillingsOmgivelse environmentSetup);

        /// <summary>
        /// Unlike the other members, returns a plain bool instead of a UniLockDBResult. It hands
        /// back a dictionary of long keys to strings as out data.
        /// </summary>
        bool CanMakePINCodesUnique(out Dictionary<long, string> persons);
    }
}
