/*
 * Declares how the license record is stored and read, and how program rights and configuration
 * details are derived from a license and its software configuration.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface ILicenseManipulator
    {
        /// <summary>
        /// Saving can also change the polling state and notify clients, each only when its flag is
        /// set.
        /// </summary>
        UniLockDBResult Save(dbLicense license, bool updatePollingState, PollingStatusEnum newPollingState, bool notifyClients, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out dbLicense license);

        /// <summary>
        /// licenseInfo and cfgSoftware are passed by ref, so an implementation may replace either
        /// one; the outcome is a LicenseResult rather than a UniLockDBResult.
        /// </summary>
        LicenseResult GetRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out System.Collections.Generic.List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo);

    }

}
