/*
 * Extends Exchange login details with a server configuration choice, which is written as an extra
 * item alongside the base login items.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.MicrosoftExchangeIntegration
{
    [DataContract(Namespace = DataContractNamespace.v2010_02_03.CommonNamespace)]
    public class MsExchangeServerLoginInfo : ExchangeLoginInfo, IMsExchangeServerLoginInfo
    {
        public MsExchangeServerLoginInfo(MsExchangeServerConfig serverConfig, String serverUri, String username, String password)
            :base(serverUri, username, password)
        {
            Init_Exe(serverConfig);
        }

		#region EXE Implementation

        [DataMember]
        public MsExchangeServerConfig ServerConfig { get; set; }

		/// <summary>
		/// Appends one item of type MsExchangeServerConfig whose value is the enum's integer value
		/// and whose description comes from the driver name. It then lets the base class add its
		/// own items and returns the base result. Any exception, including one from base.Convert,
		/// ends in false.
		/// </summary>
		public override bool Convert( long oid, ExchangeDriverName driverName, ref System.Collections.Generic.List<dbDataExchangeItem> dataExchangeItems )
		{
            try
            {
                dataExchangeItems.Add( new dbDataExchangeItem(
                    oid,
                    (uint)dbDataExchangeItemType.MsExchangeServerConfig,
                    (int)ServerConfig,
                    driverName.GetItemDescription( "ServerConfig" ),
                    0,
                    0 ) );

                var result = base.Convert(oid, driverName, ref dataExchangeItems);

                return result;
            }
            catch (Exception)
            { }

            return false;
		}

        #endregion

		#region Private Methods

        /// <summary>
        /// Without an explicit choice, the configuration defaults to MsExchangeServerConfig.Local.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_Exe(MsExchangeServerConfig.Local);
        }

		private void Init_Exe(MsExchangeServerConfig serverConfig)
		{
			ServerConfig = serverConfig;
		}

		#endregion
	}
}
