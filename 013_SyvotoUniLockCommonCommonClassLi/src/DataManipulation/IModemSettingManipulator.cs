using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Modem setup persistence. DeleteUnusedModemOids treats the given oids as the setups still in
    /// use, so the set must list every one that has to remain. Because it is a HashSet, duplicate
    /// oids collapse to one. Save takes the GatewayConnector alongside the setup.
    /// </summary>
    public interface IModemSettingManipulator
    {

        /// <summary>
        /// Load modem setting by oid.
        /// </summary>
        /// <param name="modemSetting"></param>
        /// <param name="oid"></param>
        /// <returns></returns>
        UniLockDBResult Load(out ModemSetup modemSetting, long oid);

        /// <summary>
        /// Load a list of modem settings.
        /// </summary>
        /// <param name="modemSetupList"></param>
        /// <returns></returns>
        UniLockDBResult LoadAll(out List<ModemSetup> modemSetupList);

        /// <summary>
        /// Save modem setting
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="localityConnection"></param>
        /// <returns></returns>
        UniLockDBResult Save(ModemSetup setting, GatewayConnector localityConnection);

        /// <summary>
        /// Delete not used modem setups
        /// </summary>
        /// <param name="usedModemSetupOids"></param>
        /// <returns></returns>
        UniLockDBResult DeleteUnusedModemOids(HashSet<long> usedModemSetupOids);

    } 
}
