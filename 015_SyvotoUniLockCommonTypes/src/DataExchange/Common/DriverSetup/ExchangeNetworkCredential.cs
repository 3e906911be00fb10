/*
 * Carries an on/off flag, a domain, a user name and a password for network access, and writes them
 * as four setting items for one driver. ConvertItems keys each item with info.Oid and a
 * SetupSetting number and builds its description from info.Name. Clone copies the four values into
 * a new instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExchangeNetworkCredential : SerializableObject, IExchangeConvertItems, IExchangeNetworkCredential
    {
        public ExchangeNetworkCredential(bool enabled, string domain, string username, string password)
        {
            Init_Exe(enabled, domain, username, password);
        }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Builds a new instance from the current values; the string members refer to the same
        /// immutable strings.
        /// </summary>
        public object Clone()
        {
            return new ExchangeNetworkCredential(Enabled, Domain, Username, Password);
        }

        public virtual bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                // Each description comes from info.Name.GetItemDescription, which joins the name,
                // the label and an empty info with spaces and cuts the result at 50 characters:
                // the name "None-Unknown" gives "None-Unknown NetworkCredentialEnabled " with 38
                // characters, so nothing is cut.
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.NetworkCredentialEnabled, Enabled, info.Name.GetItemDescription("NetworkCredentialEnabled")));
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.NetworkCredentialDomain, Domain, info.Name.GetItemDescription("NetworkCredentialDomain")));
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.NetworkCredentialUsername, Username, info.Name.GetItemDescription("NetworkCredentialUsername")));
                items.Add(new dbDataExchangeItem(info.Oid, (uint)SetupSetting.NetworkCredentialPassword, Password, info.Name.GetItemDescription("NetworkCredentialPassword")));
                return true;
            }
            catch (Exception) { }
            // Any exception from the adds ends here with false, and items added before it stay in
            // the caller's list.
            return false;
        }

        /// <summary>
        /// Resets to disabled, with an empty domain, user name and password.
        /// </summary>
        protected override void Init()
        {
            Init_Exe(false, String.Empty, String.Empty, String.Empty);
        }

        private void Init_Exe(bool enabled, string domain, string username, string password)
        {
            Enabled = enabled;
            Domain = domain;
            Username = username;
            Password = password;
        }
    }

}
