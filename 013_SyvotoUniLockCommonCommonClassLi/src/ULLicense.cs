/*
 * Keeps the program's license state in one process-wide instance that a derived class installs
 * through CreateClient and other code reaches through Instance. GetRightsFromCfgFile asks the
 * derived class, via GetLicenseRights, for the rights of a software number and version, stores the
 * results in LicenseInfo and rebuilds the RightsCheck behind CurrentRights. HasLicense,
 * ActiveLicenseFlags and ApplicationTitle answer from that stored state, and
 * FireLicenseFileUpdated notifies handlers registered through the static add and remove methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public abstract class ULLicense
    {
        public const int NumberOfDemoDays = 29;

        public LicenseInfoContainer LicenseInfo { get; set; }

        /// <summary>
        /// Throws until a derived class has called CreateClient; afterwards it returns whichever
        /// instance was installed last.
        /// </summary>
        public static ULLicense Instance
        {
            get
            {
                if (ULLicenseSingleton.instance == null)
                    throw new NullReferenceException("The ULLicense object has not been initialized properly!! Please call CreateClient first");
                    
                return ULLicenseSingleton.instance;
            }
        }

        /// <summary>
        /// Handlers attach to the current instance, so calling this before CreateClient does
        /// nothing. If a later CreateClient installs a new instance, the handlers stay on the old
        /// one.
        /// </summary>
        public static void AddLicenseFileUpdatedHandler(Action eventHandler)
        {
            if (ULLicense.ULLicenseSingleton.instance != null)
            {
                ULLicense.ULLicenseSingleton.instance.LicenseFileUpdated += eventHandler;
            }
        }
        public static void RemoveLicenseFileUpdatedHandler(Action eventHandler)
        {
            if (ULLicense.ULLicenseSingleton.instance != null)
            {
                ULLicense.ULLicenseSingleton.instance.LicenseFileUpdated -= eventHandler;
            }
        }

        private event Action LicenseFileUpdated; 

        /// <summary>
        /// Protected, so only derived classes can install the shared instance. A second call
        /// replaces the first without moving its LicenseFileUpdated handlers.
        /// </summary>
        protected static void CreateClient(ULLicense license)
        {
            ULLicenseSingleton.instance = license;
        }
        protected ULLicense()
        {
            this.LicenseInfo = new LicenseInfoContainer();
        }

        /// <summary>
        /// Each derived class receives the license record and the program identity by reference and
        /// may change both. It must supply the actual rights, configuration information and file
        /// information.
        /// </summary>
        protected abstract void GetLicenseRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo);

        private RightsCheck m_CurrentRights;
        public bool LoadLicenseOnSystemReady { get; set; }

        /// <summary>
        /// Built lazily from LicenseInfo on the first read, and rebuilt by UpdateRights whenever
        /// the actual rights change.
        /// </summary>
        public RightsCheck CurrentRights
        {
            get => this.m_CurrentRights ?? (this.m_CurrentRights = new RightsCheck(this.LicenseInfo));

            private set => this.m_CurrentRights = value;
        }
        /// <summary>
        /// Lists every LicenseFlags member whose bits are all set in Status, using the same test as
        /// HasLicense; a member with value 0 would always be listed.
        /// </summary>
        public List<LicenseFlags> ActiveLicenseFlags => EnumExtensions.EnumCollection<LicenseFlags>().Where(flag => (this.LicenseInfo.SpecificLicenseInfo.Status & flag) == flag).ToList();

        public string ApplicationTitle
        {
            get
            {
                string strReturn;
                // Demo mode takes precedence over any customer string. Otherwise the customer's
                // UniLock string is appended only if customer strings exist and hold at least one
                // entry, giving the base title, then " - ", then that string.
                if (this.LicenseInfo.LicenseAndFileInfo.IsDemo)
                {
                    strReturn = UnilockResources.ACCESSEDITOR_MAIN_TITLE_NOLICENSE;
                }
                else
                {
                    if (this.LicenseInfo.SpecificLicenseInfo != null && this.LicenseInfo.SpecificLicenseInfo.CustomerStrings != null && this.LicenseInfo.SpecificLicenseInfo.CustomerStrings.NumberOfStrings > 0)
                    {
                        strReturn = UnilockResources.Global_UniLockNetTitle + " - " + this.LicenseInfo.SpecificLicenseInfo.CustomerStrings.GetString(CustomerStringType.UniLock);
                    }
                    else
                    {
                        strReturn = UnilockResources.Global_UniLockNetTitle;
                    }
                }
                return strReturn;
            }
        }

        public void GetRightsFromCfgFile(SoftwareNumber softwareNumber, ushort softwareVersion)
        {
            var cfgSoftware = new CfgSoftware { PCSNumber = (byte)softwareNumber, ProgramVersion = softwareVersion, Revision = ConfigUtils.GetProgramRevision() };

            var licenseInfo = this.LicenseInfo.LicenseAndFileInfo;

            List<ProgramRight> rights;
            CfgInformation cfgInfo;
            CfgFileInfo fileInfo;

            this.GetLicenseRights(ref licenseInfo, ref cfgSoftware, out rights, out cfgInfo, out fileInfo);

            // Uses cfgSoftware after GetLicenseRights may have changed it, so the possible rights
            // follow the PCSNumber and ProgramVersion the derived class left there.
            ProgramLicense.GetPossibleProgramRights(out List<ProgramRight> rightsPossible, cfgSoftware.PCSNumber, cfgSoftware.ProgramVersion);

            // The possibly changed license record is written back here. UpdateRights runs last, so
            // the new RightsCheck is built only after all four parts of the container are stored.
            this.LicenseInfo.LicenseAndFileInfo = licenseInfo;
            this.LicenseInfo.SpecificLicenseInfo = cfgInfo;
            this.LicenseInfo.CfgFileInformation = fileInfo;
            this.LicenseInfo.PossibleRights = rightsPossible;

            this.UpdateRights(rights);
        }

        public void UpdateRights(List<ProgramRight> newRights)
        {
            this.LicenseInfo.ActualRights = newRights;

            this.m_CurrentRights = new RightsCheck(this.LicenseInfo);
        }
        public void GetLicenseInformation(out List<ProgramRight> rights,
            out List<ProgramRight> possibleRights, out CfgInformation cfgInfo, out CfgFileInfo cfgFileInfo, out dbLicense licenseInfo)
        {
            rights = this.LicenseInfo.ActualRights;
            possibleRights = this.LicenseInfo.PossibleRights;
            cfgInfo = this.LicenseInfo.SpecificLicenseInfo;
            cfgFileInfo = this.LicenseInfo.CfgFileInformation;
            licenseInfo = this.LicenseInfo.LicenseAndFileInfo;
        }

        /// <summary>
        /// True only when every bit of licenseFlag is set in Status. For example, Status 0b0101
        /// with flag 0b0100 gives 0b0100, so the result is true; flag 0b0110 also gives 0b0100, so
        /// it is false. A flag of 0 always gives true. If SpecificLicenseInfo is null, reading
        /// Status throws.
        /// </summary>
        public bool HasLicense(LicenseFlags licenseFlag)
        {
            return (this.LicenseInfo.SpecificLicenseInfo.Status & licenseFlag) == licenseFlag;
        }

        public void FireLicenseFileUpdated()
        {
            this.LicenseFileUpdated?.Invoke();
        }

        #region Nested type: ULLicenseSingleton

        /// <summary>
        /// Holds the one shared instance that CreateClient sets and that Instance and the static
        /// handler methods read.
        /// </summary>
        private sealed class ULLicenseSingleton
        {
            public static ULLicense instance;
        }

        #endregion
    }
}
