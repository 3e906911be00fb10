namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The numeric values are part of the data contract; renumbering breaks stored or exchanged
    /// values.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum TaskActionType
    {
        /// <summary>
        /// Unknown type - should not happen
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// The shared time period have to be acted on
        /// </summary>
        [EnumMember]
        SharedExceptionPeriod = 1,
    }

    /// <summary>
    /// How several task conditions are combined; there is no zero member, so a default value of 0
    /// maps to no name.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum TaskConditionLogicOperator
    {
        /// <summary>
        /// Use a logical and
        /// </summary>
        [EnumMember]
        And = 1,

        /// <summary>
        /// Use a logical or
        /// </summary>
        [EnumMember]
        Or = 2
    }

    /// <summary>
    /// What kind of condition are this condition
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum TaskConditionType
    {
        /// <summary>
        /// Unknown type - should not happen
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// An input on a Uni-Lock ControlPoint
        /// </summary>
        [EnumMember]
        ControlPointInput = 1
    }

    /// <summary>
    /// Only AddPeriod does anything; None is the zero default.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum TaskSharedExceptionPeriodActionType
    {
        /// <summary>
        /// Do nothing
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Add the time periods from the From/To times
        /// </summary>
        [EnumMember]
        AddPeriod = 1,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Activate = 2,
    }
}
