/*
 * Tells whether a backup runs daily (1) or at an interval (2, counted on from BackupDaily), with
 * Backup as 3. Daily and Interval are unmarked aliases of the first two.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum BackupType
    {
        [EnumMember]
        BackupDaily = 1,
        
        [EnumMember]
        BackupInterval, 
        // Values that callers use and the list above lacks.
        [EnumMember]
        Backup = 3,
        Daily = BackupDaily,
        Interval = BackupInterval,
    }
}
