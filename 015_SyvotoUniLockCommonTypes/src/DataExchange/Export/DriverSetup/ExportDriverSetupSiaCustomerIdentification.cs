/*
 * Holds a SIA channel's account data: the list of available accounts, the guid of the primary
 * account, and the list of customer-id mappings. ConvertSelection and ConvertMapping forward the
 * driver info to each available account and AND their results. ConvertItems writes the primary
 * account guid as item 70 and then has each mapped account write its own rows under consecutive
 * occurrence numbers starting at 1.
 */
using System;

using System.Linq;
using System.Collections.Generic;

using System.Runtime.Serialization;

using Syvoto.SharedLibrary.WCF;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    [DataContract(Namespace = Constants.DataContractNamespace)]
    public class ExportDriverSetupSiaCustomerIdentification : SerializableObject, IExportDriverSetupSiaCustomerIdentification
    {
        #region Fields

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The protected default gives empty lists and Guid.Empty, the same state Init sets.
        /// </summary>
        protected ExportDriverSetupSiaCustomerIdentification() : this(new List<ExportDriverSetupSiaAccount>(), Guid.Empty, new List<ExportDriverSetupSiaCustomerId>())
        {
        }

        public ExportDriverSetupSiaCustomerIdentification(
            List<ExportDriverSetupSiaAccount> availableAccounts,
            Guid internalResourceGuid,
            IEnumerable<ExportDriverSetupSiaCustomerId> mappedAccounts)
        {
            Init_Exe(availableAccounts, internalResourceGuid, mappedAccounts);
        }

        #endregion Constructors

        #region Methods

        #region Properties

        /// <summary>
        /// Returns a new list of the three key sizes on every access, so callers can modify it
        /// without affecting later reads.
        /// </summary>
        public static List<UInt32> SupportedEncryptionKeySizes
        {
            get { return new List<UInt32> { 128, 192, 256 }; }
        }

        #endregion Properties


        #region IExchangeDriverSetupConvertMapping Contracts

        /// <summary>
        /// Every account is visited even after one fails, because &amp;= does not short-circuit.
        /// The result is true only if all accounts succeed, and also true when the list is empty.
        /// </summary>
        public bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources)
        {
            var convert = true;

            foreach (var availableAccount in AvailableAccounts)
            {
                convert &= availableAccount.ConvertSelection(info, resources);
            }

            return convert;
        }

        #endregion IExchangeDriverSetupConvertMapping Contracts


        #region IExchangeDriverSetupConvertMapping Contracts

        /// <summary>
        /// Same all-accounts pattern as ConvertSelection, each account adding its entries to the
        /// shared mapping.
        /// </summary>
        public bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            var convert = true;

            foreach (var availableAccount in AvailableAccounts)
            {
                convert &= availableAccount.ConvertMapping(persistedResources, info, mapping);
            }

            return convert;
        }

        #endregion IExchangeDriverSetupConvertMapping Contracts


        #region IExchangeConvertItems Members

        /// <summary>
        /// The primary guid row is written first, then the mapped accounts.
        /// </summary>
        public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            var convert = true;

            // Default Account.
            var defaultAccountGuid = persistedResources.Internal.FirstOrDefault(info.Id, ar => ar.ResourceType == DataExchangeResourceType.SiaAccount && ar.Guid == PrimaryAccountGuid)?.Guid ?? Guid.Empty;
            // The stored guid is the primary account only when a SiaAccount resource with that
            // guid exists among the persisted internal resources. Otherwise Guid.Empty is written,
            // which Create later parses back.
            items.Add(new dbDataExchangeItem(info.Oid, 70, defaultAccountGuid.ToString(), info.Name.GetItemDescription("Primary resource id", String.Empty)));

            // Mapped Accounts.
            var mappedAccountOccurance = (UInt32)1;
            // Each mapping gets the next occurrence number: the first uses 1, the second 2, and so
            // on. This matches the 1-based occurrences GetMappedAccounts reads.
            foreach (var mappedAccount in MappedAccounts)
            {
                convert &= mappedAccount.ConvertItems(persistedResources, info, mappedAccountOccurance++, items);
            }

            return convert;
        }

        #endregion IExchangeConvertItems Members


        #region SerializableObject

        /// <summary>
        /// Resets to empty lists and Guid.Empty.
        /// </summary>
        protected override void Init()
        {
            Init_Exe(new List<ExportDriverSetupSiaAccount>(), Guid.Empty, new List<ExportDriverSetupSiaCustomerId>());
        }

        private void Init_Exe(List<ExportDriverSetupSiaAccount> availableAccounts, Guid internalResourceGuid, IEnumerable<ExportDriverSetupSiaCustomerId> mappedAccounts)
        {
            // The caller's list is stored as is, so later changes to it are visible here.
            AvailableAccounts = availableAccounts;
            PrimaryAccountGuid = internalResourceGuid;
            // ToList copies the sequence, letting callers pass any IEnumerable and keeping the
            // stored list separate from the argument.
            MappedAccounts = mappedAccounts.ToList();
        }

        #endregion SerializableObject

        #endregion Methods

        #region IExportDriverSetupSiaCustomerIdentification Contracts

        [DataMember]
        public List<ExportDriverSetupSiaAccount> AvailableAccounts { get; set; }

        [DataMember]
        public Guid PrimaryAccountGuid { get; set; }

        [DataMember]
        public List<ExportDriverSetupSiaCustomerId> MappedAccounts { get; set; }

        #endregion IExportDriverSetupSiaCustomerIdentification Contracts
    }
}
