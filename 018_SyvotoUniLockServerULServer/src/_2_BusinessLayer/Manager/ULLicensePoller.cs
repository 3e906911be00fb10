using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager
{
    /// <summary>
    /// The server's licence client: the rights are read through the licence manipulator (the
    /// licence file and database), as the clients read them through the data service.
    /// </summary>
    public class ULLicensePoller : ULLicense
    {
        private readonly ILicenseManipulator m_LicenseManipulator;

        public static void CreateClient(ILicenseManipulator licenseManipulator)
        {
            ULLicense.CreateClient(new ULLicensePoller(licenseManipulator));
        }

        private ULLicensePoller(ILicenseManipulator licenseManipulator)
        {
            m_LicenseManipulator = licenseManipulator;
        }

        protected override void GetLicenseRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo)
        {
            m_LicenseManipulator.GetRights(ref licenseInfo, ref cfgSoftware, out rights, out cfgInfo, out fileInfo);
        }
    }
}
