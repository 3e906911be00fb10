/*
 * Holds one locality connection record: how the locality is reached (connection type, serial port
 * number, modem setup reference) and whether and how it is polled. Every setter stores its value
 * in the backing field and also in the inherited m_ColumnNameObjects map under the database column
 * name. New instances get their defaults from Init, and Clone copies an instance through Fill.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContractAttribute(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbLokalitetsForbindelse
                    : dbBaseTypeID,
                      IEquatable<dbLokalitetsForbindelse>
    {
        private LocalityConnectionType m_ConnectionMethod;
        private Byte m_PortNumber;
        private Int64 m_ModemOpsaetningOID;
        private Boolean m_PollingActive;
        private PollingMethod m_PollingMetode;

        public dbLokalitetsForbindelse()
        {
            Init();
        }

        /// <summary>
        /// Used only by Clone. It skips Init and takes every value from source through Fill, so
        /// source must not be null.
        /// </summary>
        private dbLokalitetsForbindelse( dbLokalitetsForbindelse source)
        {
            Fill( source);   
        }

        [DataMember]
        public LocalityConnectionType ConnectionMethod
        {
            get { return m_ConnectionMethod; }
            // The chained assignment runs right to left: the field is set first, then the same
            // value is stored under the column key "ForbindelsesMetode". The other setters follow
            // this pattern with their own keys.
            set { m_ColumnNameObjects[ "ForbindelsesMetode"] = m_ConnectionMethod = value; }
        }

        [DataMember]
        public Byte PortNumber
        {
            get { return m_PortNumber; }
            set { m_ColumnNameObjects[ "COMPort"] = m_PortNumber = value; }
        }

        [DataMember]
        public Int64 ModemOpsaetning_OID
        {
            get { return m_ModemOpsaetningOID; }
            set { m_ColumnNameObjects[ "ModemOpsaetning_OID"] = m_ModemOpsaetningOID = value; }
        }

        [DataMember]
        public bool PollingActive
        {
            get { return m_PollingActive; }
            set { m_ColumnNameObjects[ "PollingAktiv"] = m_PollingActive = value; }
        }

        [DataMember]
        public PollingMethod PollingMetode
        {
            get { return m_PollingMetode; }
            set { m_ColumnNameObjects[ "PollingMetode"] = m_PollingMetode = value; }
        }

        /// <summary>
        /// Copies through the public setters, including the inherited OID and ObjectType, so the
        /// target's column map is refreshed along with its fields. A null source throws on the
        /// first line.
        /// </summary>
        public void Fill( dbLokalitetsForbindelse source)
        {
            OID = source.OID;
            ConnectionMethod = source.ConnectionMethod;
            PortNumber = source.PortNumber;
            ModemOpsaetning_OID = source.ModemOpsaetning_OID;
            ObjectType = source.ObjectType;
            PollingActive = source.PollingActive;
            PollingMetode = source.PollingMetode;
        }

        public dbLokalitetsForbindelse Clone()
        {
            return new dbLokalitetsForbindelse( this);
        }

        public bool Equals( dbLokalitetsForbindelse other)
        {
            if( other == null)
                return false;

            if( ReferenceEquals(this, other))
                return true;

            return ( OID == other.OID &&
                     ConnectionMethod == other.ConnectionMethod &&
                     PortNumber == other.PortNumber &&
                     ModemOpsaetning_OID == other.ModemOpsaetning_OID &&
                     ObjectType == other.ObjectType);
        }

        /// <summary>
        /// Only HayesModem and CV17 count as modem connections, so the RS232 default returns false.
        /// </summary>
        public bool IsModem()
        {
            return ( ConnectionMethod == LocalityConnectionType.HayesModem ||
                     ConnectionMethod == LocalityConnectionType.CV17);
        }

        public override string ToString()
        {
            // A default instance renders as "Connection - OID:0 Method:RS232 Polling:Continuous
            // Port:1", because defined enum values format by member name.
            return string.Format("Connection - OID:{0} Method:{1} Polling:{2} Port:{3}", OID, ConnectionMethod, PollingMetode, PortNumber );
        }

        /// <summary>
        /// The defaults describe an unsaved connection: OID 0, RS232 on port 1, no modem setup, and
        /// continuous polling switched on.
        /// </summary>
        private void Init()
        {
            OID = 0;
            TypeName = "Lokalitetsforbindelse";
            ConnectionMethod = LocalityConnectionType.RS232;
            PortNumber = 1;
            ModemOpsaetning_OID = 0;
            ObjectType = UniLockObjectType.LokalitetsForbindelse;
            PollingMetode = PollingMethod.Continuous;
            PollingActive = true;
        }
    }
}
