using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// Defines the <see cref="ExchangeDriverSetupAutoSynchronization" />
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExchangeDriverSetupAutoSynchronization : SerializableObject, IExchangeConvertItems, IExchangeDriverSetupAutoSynchronization
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDriverSetupAutoSynchronization"/> class.
        /// </summary>
        /// <param name="autoSynchronizationEnabled">The autoSynchronizationEnabled<see cref="bool"/></param>
        /// <param name="autoSynchronizationTime">The autoSynchronizationTime<see cref="DateTime"/></param>
        /// <param name="autoSynchronizationInterval">The autoSynchronizationInterval<see cref="int"/></param>
        public ExchangeDriverSetupAutoSynchronization(bool autoSynchronizationEnabled, DateTime autoSynchronizationTime, int autoSynchronizationInterval)
        {
            // Shares Init_Exe with Init so that both paths set all three schedule values.
            Init_Exe(autoSynchronizationEnabled, autoSynchronizationTime, autoSynchronizationInterval);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDriverSetupAutoSynchronization"/> class.
        /// </summary>
        public ExchangeDriverSetupAutoSynchronization()
                    : this(false, DateTime.Now, 1)
        {
        }

        /// <summary>
        /// Gets or sets the AutoSynchronizationEnabled
        /// </summary>
        [DataMember]
        public bool AutoSynchronizationEnabled { get; set; }

        /// <summary>
        /// Gets or sets the AutoSynchronizationTime
        /// </summary>
        [DataMember]
        public DateTime AutoSynchronizationTime { get; set; }

        /// <summary>
        /// Gets or sets the AutoSynchronizationInterval
        /// </summary>
        [DataMember]
        public int AutoSynchronizationInterval { get; set; }

        /// <summary>
        /// The ConvertItems
        /// </summary>
        /// <param name="persistedResources">The persistedResources<see cref="ExchangeResources"/></param>
        /// <param name="info">The info<see cref="ExchangeDriverInfo"/></param>
        /// <param name="items">The items<see cref="List{dbDataExchangeItem}"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                // Emits three setting items keyed by info.Oid: enabled flag, time and interval.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.AutoSyncEnabled, AutoSynchronizationEnabled, info.Name.GetItemDescription("AutoSyncEnabled")));
                // The DateTime is passed as it is, so its Kind and local time come from whoever
                // set it.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.AutoSyncTime, AutoSynchronizationTime, info.Name.GetItemDescription("AutoSyncTime")));
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.AutoSyncInterval, AutoSynchronizationInterval, info.Name.GetItemDescription("AutoSyncInterval")));
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            // Defaults to disabled, an interval of 1 and the current local time, so two resets
            // give different times.
            Init_Exe(false, DateTime.Now, 1);
        }

        /// <summary>
        /// The Init_Exe
        /// </summary>
        /// <param name="autoSynchronizationEnabled">The autoSynchronizationEnabled<see cref="bool"/></param>
        /// <param name="autoSynchronizationTime">The autoSynchronizationTime<see cref="DateTime"/></param>
        /// <param name="autoSynchronizationInterval">The autoSynchronizationInterval<see cref="int"/></param>
        private void Init_Exe(bool autoSynchronizationEnabled, DateTime autoSynchronizationTime, int autoSynchronizationInterval)
        {
            AutoSynchronizationEnabled = autoSynchronizationEnabled;
            AutoSynchronizationTime = autoSynchronizationTime;
            AutoSynchronizationInterval = autoSynchronizationInterval;
        }
    }
}
