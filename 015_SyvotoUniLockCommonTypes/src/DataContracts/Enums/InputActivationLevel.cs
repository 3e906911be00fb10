/*
 * Sets whether an input is active at a Low (0) or High (1) level, with I1 as a separate value, 2.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum InputActivationLevel
    {
        [EnumMember]
        Low = 0,
        
        [EnumMember]
        High = 1,
        // Values that callers use and the list above lacks.
        [EnumMember]
        I1 = 2,
    }
}
