/*
 * Holds a server address, user name and password for an exchange driver. ConvertItems writes them
 * as dbDataExchangeItem entries under the ServerUri, Username and Password ids, each described
 * through the driver name's GetItemDescription. Init clears all three to empty strings, and there
 * is no parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExchangeLoginInfo : SerializableObject, IExchangeConvertItems, IExchangeLoginInfo
    {
        public ExchangeLoginInfo(String serverUri, String username, String password)
        {
            Init_Exe(serverUri, username, password);
        }

        [DataMember]
        public String ServerUri { get; set; }

        [DataMember]
        public String Username { get; set; }

        [DataMember]
        public String Password { get; set; }

        public object Clone()
        {
            // Strings are immutable, so the copy shares the three values, yet setting a property
            // on one instance leaves the other unchanged.
            return new ExchangeLoginInfo(ServerUri, Username, Password);
        }

        /// <summary>
        /// Virtual, so subclasses can replace or extend the written items. The three entries are
        /// appended in order; if an Add throws, those already appended remain and false is
        /// returned.
        /// </summary>
        public virtual Boolean ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                items.Add(new dbDataExchangeItem(info.Oid, (Byte)DataExchangeItemIdEnum.ServerUri, ServerUri, info.Name.GetItemDescription("ServerUri"), 0, 0));
                items.Add(new dbDataExchangeItem(info.Oid, (Byte)DataExchangeItemIdEnum.Username, Username, info.Name.GetItemDescription("Username"), 0, 0));
                items.Add(new dbDataExchangeItem(info.Oid, (Byte)DataExchangeItemIdEnum.Password, Password, info.Name.GetItemDescription("Password"), 0, 0));

                return true;
            }
            catch (Exception)
            { }

            return false;
        }

        protected override void Init()
        {
            Init_Exe(String.Empty, String.Empty, String.Empty);
        }

        private void Init_Exe(String serverUri, String username, String password)
        {
            ServerUri = serverUri;
            Username = username;
            Password = password;
        }
    }
}
