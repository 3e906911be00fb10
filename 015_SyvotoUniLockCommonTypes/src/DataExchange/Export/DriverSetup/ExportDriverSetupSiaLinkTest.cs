/*
 * Holds the interval, in minutes, between SIA link tests, defaulting to
 * DefaultLinkTestIntervalMinutes. ConvertItems writes it as a single LinkTestInterval item; the
 * Sia setup's Create reads that item back.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using Syvoto.SharedLibrary.WCF;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// A serializable part owned by the Sia export setup.
    /// </summary>
    [DataContract(Namespace = Constants.DataContractNamespace)]
    public class ExportDriverSetupSiaLinkTest : SerializableObject, IExportDriverSetupSiaLinkTest
    {
        #region Fields
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The protected default uses the 1-minute interval.
        /// </summary>
        protected ExportDriverSetupSiaLinkTest() : this(DefaultLinkTestIntervalMinutes)
        {
        }

        public ExportDriverSetupSiaLinkTest(UInt32 linkTestIntervalMinutes)
        {
            Init_Exe(linkTestIntervalMinutes);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Create also uses this constant as the fallback when no interval item is stored.
        /// </summary>
        public const UInt32 DefaultLinkTestIntervalMinutes = 1;

        #region IExchangeDriverSetupConvertMapping Contracts

        /// <summary>
        /// The UInt32 interval is stored through an Int32 cast. Any exception while adding the row
        /// is swallowed and reported as false.
        /// </summary>
        public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                // Interval.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeItemIdEnum.LinkTestInterval, (Int32)LinkTestIntervalMinutes, info.Name.GetItemDescription("Link-Test interval", String.Empty)));

                return true;
            }
            catch
            {
            }

            return false;
        }

        #endregion IExchangeDriverSetupConvertMapping Contracts


        #region SerializableObject

        /// <summary>
        /// Restores the default interval.
        /// </summary>
        protected override void Init()
        {
            Init_Exe(DefaultLinkTestIntervalMinutes);
        }

        private void Init_Exe(UInt32 linkTestIntervalMinutes)
        {
            LinkTestIntervalMinutes = linkTestIntervalMinutes;
        }

        #endregion SerializableObject

        #endregion Methods

        #region IExportDriverSetupSiaLinkTest Contracts

        [DataMember]
        public UInt32 LinkTestIntervalMinutes { get; set; }


        #endregion IExportDriverSetupSiaLinkTest Contracts
    }
}
