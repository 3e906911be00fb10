/*
 * Separates a database's data file (0) from its transaction log file (1).
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DatabaseFileType
    {
        [EnumMember]
        Data = 0,

        [EnumMember]
        TransactionLog = 1
    }
}
