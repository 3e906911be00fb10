/*
 * Carries modem settings (an initialization string, an editable flag, a host name and a port) as a
 * data contract derived from DomainBaseHistory. The constructor sets empty strings, Editable true
 * and port 0, plus the object type and name.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ModemSetup : DomainBaseHistory, IIpUnitSetup
    {
        public ModemSetup() 
        {
            this.InitializationString = string.Empty;
            this.Editable = true;
            this.Hostname = string.Empty;
            this.IPPort = 0;
            ObjectType = UniLockObjectType.ModemOpsaetning;
            ObjectName = "ModemOpsætning";

        }

        [DataMember]
        public string InitializationString { get; set; }

        [DataMember]
        public bool Editable { get; set; }

        [DataMember]
        public string Hostname { get; set; }

        [DataMember]
        public ushort IPPort { get; set; }

        /// <summary>
        /// Copies the four settings and ObjectType from source. ObjectName and other inherited
        /// members keep their values, and a null source throws NullReferenceException.
        /// </summary>
        public void Fill(ModemSetup source)
        {
            this.InitializationString = source.InitializationString;
            this.Editable = source.Editable;
            this.Hostname = source.Hostname;
            this.IPPort = source.IPPort;
            this.ObjectType = source.ObjectType;
        }

    }
}
