/*
 * Lists what to do with alarm log statistics: NoAction (0), Remove (1) or Update (2). Delete is an
 * unmarked alias equal to Remove.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum AlarmLogStatisticsFunction
    {
        [EnumMember]
        NoAction = 0,

        [EnumMember]
        Remove = 1,

        [EnumMember]
        Update = 2,
        // Other spellings that callers use for the members above.
        Delete = Remove,
    }
}
