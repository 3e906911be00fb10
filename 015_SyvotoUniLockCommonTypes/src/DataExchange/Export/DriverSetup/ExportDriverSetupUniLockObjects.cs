/*
 * Holds the setup of the UniLock object export channel on top of the file and server settings kept
 * by ExportDriverSetupUniLock. It covers the auto-synchronization schedule, which person groups to
 * export, and whether validity periods and direct access rights are included. Create reads each
 * setting from an ExchangeDriverSetupInfo with a fallback value. The constructor and Init both go
 * through Init_Exe, which builds fresh ExchangeDriverSetupAutoSynchronization and
 * ExportDriverSetupPersonGroups objects that the interface properties forward to. ConvertItems
 * writes the settings back as dbDataExchangeItem rows, and Clone rebuilds a new instance from the
 * current property values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using DataExchangeDriverSetupType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;
using DataExchangeSetupType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    [DataContract(Namespace = Namespaces.DataContracts_2010_02_03)]
    public class ExportDriverSetupUniLockObjects : ExportDriverSetupUniLock, IExchangeDriverSetupAutoSynchronization, IExportDriverSetupPersonGroups, IFilterData, IExportDriverSetupAccessRights
    {
        /// <summary>
        /// This is the backing object for the three AutoSynchronization properties. Init_Exe
        /// replaces both it and m_PersonGroups wholesale.
        /// </summary>
        [DataMember]
        private ExchangeDriverSetupAutoSynchronization m_AutoSynchronization;

        [DataMember]
        private ExportDriverSetupPersonGroups m_PersonGroups;


        /// <summary>
        /// The fallbacks are: synchronization off, the current time, interval 1, neither selected
        /// nor all person groups, empty credentials and server, and neither validity periods nor
        /// direct access rights. Init, by contrast, defaults ExportSelectedPersonGroups to true.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var outputFormat = setupInfo.GetOutputFormat();
            bool autoSynchronizationEnabled = setupInfo.GetItemBool((uint)DataExchangeDriverSetupType.AutoSynchronizationEnabled, false);
            DateTime autoSynchronizationTime = setupInfo.GetItemDateTime((uint)DataExchangeDriverSetupType.AutoSynchronizationTime, DateTime.Now);
            int autoSynchronizationInterval = setupInfo.GetItemNumber((uint)DataExchangeDriverSetupType.AutoSynchronizationInterval, 1);
            string customFolder = setupInfo.GetCustomFolder();
            string filename = setupInfo.GetFilename(setupInfo.GetDefaultFilename(ExportChannelType.UniLockObject));
            bool useDefaultFolder = setupInfo.GetUseDefaultLocation(true);
            bool exportSelectedPersonGroups = setupInfo.GetItemBool((uint)DataExchangeDriverSetupType.ExpSelectedPersonGroups, false);
            var personGroups = setupInfo.GetPersonGroups();
            bool exportAllPersonGroups = setupInfo.GetItemBool((uint)DataExchangeDriverSetupType.ExpAllPersonGroups, false);
            string username = setupInfo.GetItemString((uint)DataExchangeSetupType.Username, string.Empty);
            string password = setupInfo.GetItemString((uint)DataExchangeSetupType.Password, string.Empty);
            string serverUri = setupInfo.GetItemString((uint)DataExchangeSetupType.ServerUri, string.Empty);
            bool exportValidityPeriods = setupInfo.GetItemBool((uint)DataExchangeDriverSetupType.ExpValidityPeriods, false);
            bool exportDirectAccessRights = setupInfo.GetItemBool((uint)DataExchangeDriverSetupType.ExpDirectAccessRights, false);
            return new ExportDriverSetupUniLockObjects(
                setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, outputFormat, autoSynchronizationEnabled, autoSynchronizationTime, autoSynchronizationInterval,
                exportSelectedPersonGroups, personGroups, exportAllPersonGroups, useDefaultFolder, customFolder, filename, username, password, serverUri, exportValidityPeriods,
                exportDirectAccessRights);
        }


        /// <summary>
        /// The channel type is fixed to UniLockObject. The base constructor runs first, and
        /// Init_Exe then builds the synchronization and person group objects.
        /// </summary>
        public ExportDriverSetupUniLockObjects(DataExchangeChannelNumber channelNumber, bool active, ExportOutputFormats outputFormat, bool autoSynchronizationEnabled, DateTime autoSynchronizationTime, int autoSynchronizationInterval, bool exportSelectedPersonGroups, List<long> selectedPersonGroups, bool exportAllPersonGroups, bool useDefaultFolder, string customFolder, string filename, string username, string password, string serverUri, bool exportValidityPeriods, bool exportDirectAccessRights)
            : base(ExportChannelType.UniLockObject, channelNumber, active, outputFormat, useDefaultFolder, customFolder, filename, username, password, serverUri)
        {
            Init_Exe(
                autoSynchronizationEnabled, autoSynchronizationTime, autoSynchronizationInterval, exportSelectedPersonGroups, selectedPersonGroups, exportAllPersonGroups, exportValidityPeriods,
                exportDirectAccessRights);
        }

        #region IExchangeDriverSetupAutoSynchronization

        /// <summary>
        /// These properties forward to m_AutoSynchronization, so using them while that field is
        /// still null throws a NullReferenceException.
        /// </summary>
        [DataMember]
        public bool AutoSynchronizationEnabled
        {
            get { return m_AutoSynchronization.AutoSynchronizationEnabled; }
            set { m_AutoSynchronization.AutoSynchronizationEnabled = value; }
        }


        [DataMember]
        public DateTime AutoSynchronizationTime
        {
            get { return m_AutoSynchronization.AutoSynchronizationTime; }
            set { m_AutoSynchronization.AutoSynchronizationTime = value; }
        }


        [DataMember]
        public int AutoSynchronizationInterval
        {
            get { return m_AutoSynchronization.AutoSynchronizationInterval; }
            set { m_AutoSynchronization.AutoSynchronizationInterval = value; }
        }
        #endregion


        #region IExportDriverSetupPersonGroups

        /// <summary>
        /// Forwards to m_PersonGroups, which Init_Exe fills through this getter.
        /// </summary>
        [DataMember]
        public List<long> SelectedPersonGroups
        {
            get { return m_PersonGroups.SelectedPersonGroups; }
            set { m_PersonGroups.SelectedPersonGroups = value; }
        }


        [DataMember]
        public bool ExportSelectedPersonGroups
        {
            get { return m_PersonGroups.ExportSelectedPersonGroups; }
            set { m_PersonGroups.ExportSelectedPersonGroups = value; }
        }


        [DataMember]
        public bool ExportAllPersonGroups
        {
            get { return m_PersonGroups.ExportAllPersonGroups; }
            set { m_PersonGroups.ExportAllPersonGroups = value; }
        }
        #endregion


        #region IExportDriverSetupAccessRights

        /// <summary>
        /// These are plain auto-properties, unlike the forwarding ones above, and Init_Exe sets
        /// them directly.
        /// </summary>
        [DataMember]
        public bool ExportValidityPeriods { get; set; }


        [DataMember]
        public bool ExportDirectAccessRights { get; set; }
        #endregion


        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // Follows the same pattern as the base: the base call assigns items, and the rows
            // below are appended to it.
            base.ConvertItems(persistedResources, out items);

            try
            {
                // Each helper object appends its own rows to the shared items list, and the two
                // access-right flags follow.
                m_AutoSynchronization.ConvertItems(persistedResources, Info, items);
                m_PersonGroups.ConvertItems(persistedResources, Info, items);
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeDriverSetupType.ExpValidityPeriods, ExportValidityPeriods, Info.Name.GetItemDescription("ExpValidityPeriods")));
                items.Add(new dbDataExchangeItem(Info.Oid, (uint)DataExchangeDriverSetupType.ExpDirectAccessRights, ExportDirectAccessRights, Info.Name.GetItemDescription("ExpDirectAccessRights")));
                // Returns true only after all rows are appended. An exception part way through
                // leaves the earlier rows in items and returns false.
                return true;
            }
            catch (Exception)
            {
                // Item for driver setup could not be saved
            }

            return false;
        }


        public override IExchangeDriverSetup Clone()
        {
            // The copy goes through the public constructor. The new instance therefore gets fresh
            // synchronization and group objects, and the person group ids are added to its own
            // group object.
            return new ExportDriverSetupUniLockObjects(
                Info.Id.ChannelNumber, Active, OutputFormat, AutoSynchronizationEnabled, AutoSynchronizationTime, AutoSynchronizationInterval, ExportSelectedPersonGroups,
                SelectedPersonGroups, ExportAllPersonGroups, UseDefaultFolder, CustomFolder, Filename, Username, Password, ServerUri, ExportValidityPeriods, ExportDirectAccessRights);
        }


        protected override void Init()
        {
            base.Init();
            // The defaults are: synchronization off, the current time, interval 1, export of
            // selected groups on with an empty selection, export of all groups off, and neither
            // access-right flag set.
            Init_Exe(false, DateTime.Now, 1, true, new List<long>(), false, false, false);
        }


        /// <summary>
        /// Order matters here: m_PersonGroups must be assigned before the person group properties
        /// below are touched, because they forward to it.
        /// </summary>
        private void Init_Exe(bool autoSynchronizationEnabled, DateTime autoSynchronizationTime, int autoSynchronizationInterval, bool exportSelectedPersonGroups, List<long> personGroups, bool exportAllPersonGroups, bool exportValidityPeriods, bool exportDirectAccessRights)
        {
            var autoSynchronization = new ExchangeDriverSetupAutoSynchronization(autoSynchronizationEnabled, autoSynchronizationTime, autoSynchronizationInterval);

            m_AutoSynchronization = autoSynchronization;
            // A fresh group object is created on each call, so earlier selections are discarded
            // rather than merged.
            m_PersonGroups = new ExportDriverSetupPersonGroups();
            ExportSelectedPersonGroups = exportSelectedPersonGroups;
            ExportAllPersonGroups = exportAllPersonGroups;
            // Clear followed by AddRange fills the selection element by element rather than
            // holding the caller's list. A null personGroups leaves the selection empty.
            SelectedPersonGroups.Clear();
            if (personGroups != null)
            {
                SelectedPersonGroups.AddRange(personGroups);
            }
            ExportValidityPeriods = exportValidityPeriods;
            ExportDirectAccessRights = exportDirectAccessRights;
        }
    }
}
