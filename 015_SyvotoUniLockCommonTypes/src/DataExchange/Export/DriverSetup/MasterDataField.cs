/*
 * Pairs a master data field number with an enabled flag, and both are serialized. The constructor
 * enables the field unless told otherwise, while ExportDriverSetupUniLockLogs builds its own
 * fields with false.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    [DataContract(Namespace = Namespaces.DataContracts_2010_02_03)]
    public class MasterDataField
    {
        public MasterDataField(MasterDataFieldNumber masterDataFieldNo, bool enabled = true)
        {
            MasterDataFieldNo = masterDataFieldNo;
            Enabled = enabled;
        }


        [DataMember]
        public MasterDataFieldNumber MasterDataFieldNo { get; set; }


        [DataMember]
        public bool Enabled { get; set; }
    }
}
