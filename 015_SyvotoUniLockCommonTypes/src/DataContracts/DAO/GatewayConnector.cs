/*
 * Holds the settings of one gateway connection as a serializable data contract: how it connects,
 * which port it uses, which modem setup it points to and how it is polled. A new instance starts
 * from the defaults set in Init. Clone returns a separate copy made by the private copy
 * constructor. Fill copies only the connection fields, so the polling settings and Guid of the
 * target stay as they were.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System;
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.Enums;


    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class GatewayConnector : DomainBaseId
    {
        public GatewayConnector()
        {
            Init();
        }

        /// <summary>
        /// Copy constructor for Clone; it skips Init and copies the fields Fill leaves out as well.
        /// </summary>
        private GatewayConnector(GatewayConnector source)
        {
            Fill(source);
            PollingActive = source.PollingActive;
            PollingMethod = source.PollingMethod;
            Guid = source.Guid;
        }

        [DataMember]
        public LocalityConnectionType ConnectionMethod { get; set; }

        [DataMember]
        public byte PortNumber { get; set; }

        [DataMember]
        public long ModemSetupOid { get; set; }

        [DataMember]
        public bool PollingActive { get; set; }

        [DataMember]
        public PollingMethod PollingMethod { get; set; }

        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Copies OID, connection method, port, modem setup and object type. PollingActive,
        /// PollingMethod and Guid keep the target's current values, which is why the copy
        /// constructor sets them itself.
        /// </summary>
        public void Fill(GatewayConnector source)
        {
            OID = source.OID;
            ConnectionMethod = source.ConnectionMethod;
            PortNumber = source.PortNumber;
            ModemSetupOid = source.ModemSetupOid;
            ObjectType = source.ObjectType;
        }

        public GatewayConnector Clone()
        {
            return new GatewayConnector(this);
        }

        /// <summary>
        /// True only for HayesModem and CV17; RS232 and every other connection type count as not a
        /// modem.
        /// </summary>
        public bool IsModem()
        {
            return ConnectionMethod == LocalityConnectionType.HayesModem ||
                   ConnectionMethod == LocalityConnectionType.CV17;
        }

        public override string ToString()
        {
            return string.Format("Connection - OID:{0} Method:{1} Polling:{2} Port:{3}", OID, ConnectionMethod, PollingMethod, PortNumber);
        }

        private void Init()
        {
            OID = 0;
            ConnectionMethod = LocalityConnectionType.RS232;
            PortNumber = 1;
            ModemSetupOid = 0;
            ObjectType = UniLockObjectType.LokalitetsForbindelse;
            PollingMethod = PollingMethod.Continuous;
            PollingActive = true;
        }
    }
}
