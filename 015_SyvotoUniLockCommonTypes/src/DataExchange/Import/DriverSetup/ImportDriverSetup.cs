/*
 * Holds the basic settings of an import data-exchange channel. It ties an ImportChannelType to the
 * driver info, which is built from DataExchangeType.Import and a channel number. The KnownType
 * list lets the data-contract serializer resolve the derived setups and their resource types when
 * they travel behind a base reference. Every constructor runs through the protected three-argument
 * constructor, which builds the base info and then records the channel type through Init_Exe.
 * Convert turns the setup into a dbDataExchange row that stores the channel type as an int.
 * ConvertItems here yields an empty item list, and derived setups override it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;

using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
    [KnownType(typeof(ImportDriverSetupFile))]
    [KnownType(typeof(ImportDriverSetupStream))]
    [KnownType(typeof(ImportSubObject))]
    [KnownType(typeof(ImportSubObjectPrioritized))]
    [KnownType(typeof(ImportSubObjects))]
    [KnownType(typeof(ImportSubObjectsPrioritized))]
    [KnownType(typeof(ImportDriverSetupMsExchangeServer))]
    [KnownType(typeof(ImportMsExchangeServerResource))]
    [KnownType(typeof(ExchangeExternalResources<ImportMsExchangeServerResource>))]
    [KnownType(typeof(ImportDriverSetupConventus))]
    [KnownType(typeof(ImportConventusUnit))]
    [KnownType(typeof(ExchangeExternalResourcesPrioritized<ImportConventusUnit>))]
    [KnownType(typeof(ImportDriverSetupWinkas))]
    [KnownType(typeof(ImportWinkasResource))]
    [KnownType(typeof(ExchangeExternalResourcesPrioritized<ImportWinkasResource>))]
    [KnownType(typeof(ImportDriverSetupActiveDirectory))]
    [KnownType(typeof(ImportActiveDirectoryGroup))]
    [KnownType(typeof(ExchangeExternalResources<ImportActiveDirectoryGroup>))]
    [KnownType(typeof(ExchangeExternalResourcesPrioritized<ImportActiveDirectoryGroupAccessRights>))]
    [KnownType(typeof(ExchangeExternalResourcesPrioritized<ImportActiveDirectoryGroupOperatorGroups>))]
    [KnownType(typeof(ImportDriverSetupPronestor))]
    [KnownType(typeof(ImportPronestorRoom))]
    [KnownType(typeof(ExchangeExternalResources<ImportPronestorRoom>))]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ImportDriverSetup : ExchangeDriverSetup, IImportDriverSetup, IExchangeDriverSetupConvertItems
    {
        /// <summary>
        /// Uses only the channel number from setupInfo, so the result has channel type None and is
        /// inactive.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            return new ImportDriverSetup(setupInfo.DataExchange.ChannelNumber);
        }

        protected ImportDriverSetup(ImportChannelType channelType, DataExchangeChannelNumber channelNumber, bool active)
            : base(new ExchangeDriverInfo(DataExchangeType.Import, channelType, channelNumber), active)
        {
            Init_Exe(channelType);
        }

        /// <summary>
        /// Gives channel number Unknown, channel type None and an inactive channel.
        /// </summary>
        protected ImportDriverSetup()
            : this(ImportChannelType.None, DataExchangeChannelNumber.Unknown, false)
        {
        }

        public ImportDriverSetup(DataExchangeChannelNumber channelNumber)
            : this(ImportChannelType.None, channelNumber, false)
        {
        }



        /// <summary>
        /// Has a private setter, so it is set only through Init_Exe, from a constructor or from
        /// Init.
        /// </summary>
        [DataMember]
        public ImportChannelType ChannelType { get; private set; }



        public override bool Convert(out dbDataExchange dataExchange)
        {
            dataExchange = null;

            try
            {
                // The enum is stored as its int value, next to the Oid and channel number taken
                // from the base Info.
                dataExchange = new dbDataExchange(Info.Oid, DataExchangeType.Import, (int)ChannelType, Info.Id.ChannelNumber, Active);
                return true;
            }
            catch (Exception e)
            {
                // On failure the error is traced, dataExchange stays null and false is returned.
                SyvotoTrace.Tracer.TraceError("{0}::Convert  Exception: {1}", GetType().Name, e);
            }

            return false;
        }

        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            // The plain setup has no extra settings, so it returns an empty list and reports
            // success.
            items = new List<dbDataExchangeItem>();
            return true;
        }

        public override int GetChannelType()
        {
            return (int)ChannelType;
        }


        /// <summary>
        /// Rebuilds the setup from its channel type, channel number and active flag. It is virtual,
        /// so derived setups can return their own type.
        /// </summary>
        public virtual IExchangeDriverSetup Clone()
        {
            return new ImportDriverSetup(ChannelType, Info.Id.ChannelNumber, Active);
        }


        protected override void Init()
        {
            base.Init();
            // After base initialization the channel type goes back to None.
            Init_Exe(ImportChannelType.None);
        }

        private void Init_Exe(ImportChannelType channelType)
        {
            ChannelType = channelType;
        }
    }
}
