using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// The licence data ULLicense holds: the licence record, what its licence file gave, and the
    /// possible and actual program rights. The copy constructor keeps the same references, so a
    /// copy taken before ULLicense stores new data keeps the previous data.
    /// </summary>
    public class LicenseInfoContainer
    {
        public LicenseInfoContainer()
        {
        }

        public LicenseInfoContainer(LicenseInfoContainer other)
        {
            LicenseAndFileInfo = other.LicenseAndFileInfo;
            SpecificLicenseInfo = other.SpecificLicenseInfo;
            CfgFileInformation = other.CfgFileInformation;
            PossibleRights = other.PossibleRights;
            ActualRights = other.ActualRights;
        }

        public dbLicense LicenseAndFileInfo { get; set; }

        public CfgInformation SpecificLicenseInfo { get; set; }

        public CfgFileInfo CfgFileInformation { get; set; }

        public List<ProgramRight> PossibleRights { get; set; }

        public List<ProgramRight> ActualRights { get; set; }
    }
}
