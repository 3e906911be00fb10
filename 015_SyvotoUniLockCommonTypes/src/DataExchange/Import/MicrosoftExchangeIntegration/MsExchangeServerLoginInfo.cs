/*
 * Extends the Exchange login data with a server configuration value and adds that value as an
 * extra item before the base login items. ServerConfig is set by the constructor through Init_Exe,
 * and Init resets it to Local.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class MsExchangeServerLoginInfo : ExchangeLoginInfo, IMsExchangeServerLoginInfo
    {
        public MsExchangeServerLoginInfo(MsExchangeServerConfig serverConfig, string serverUri,
            string username, string password) : base(serverUri, username, password)
        {
            Init_Exe(serverConfig);
        }

        [DataMember]
        public MsExchangeServerConfig ServerConfig { get; set; }

        /// <summary>
        /// Any exception is caught and turns into a false result. The config item may already be in
        /// items if the base call throws after it was added.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources,
            ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                // The enum is stored as its int value under the MsExchangeServerConfig item id,
                // with zero for the remaining numeric fields.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)DataExchangeItemIdEnum.MsExchangeServerConfig,
                    (int)ServerConfig, info.Name.GetItemDescription("ServerConfig", ""),
                    0u, 0L));
                return base.ConvertItems(persistedResources, info, items);
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        protected override void Init()
        {
            base.Init();
            // Base state is initialised first. Local is the default configuration.
            Init_Exe(MsExchangeServerConfig.Local);
        }
        private void Init_Exe(MsExchangeServerConfig serverConfig)
        {
            ServerConfig = serverConfig;
        }
    }
}
