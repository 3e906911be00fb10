/*
 * Classifies the DAS setting as None (0), Local (1) or DASGroup (2), with further marked kinds
 * from 4 upward. Most names are unmarked aliases of these first three. For instance, CUAlarm,
 * Integrated and One all read as Local, while Two, Major and DAS200 read as DASGroup.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DASType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Local,

        [EnumMember]
        DASGroup,
        // Other spellings that callers use for the members above.
        Group = DASGroup,
        GroupDAS = DASGroup,
        DASGruppe = DASGroup,
        group = DASGroup,
        DasGroup = DASGroup,
        Alarm_Group = DASGroup,
        DASGroupAlarm = DASGroup,
        LocalDAS = Local,
        DASLocal = Local,
        local = Local,
        LOCALDAS = Local,
        NoDAS = None,
        NoActiveDAS = None,
        nul = None,
        eNone = None,
        none = None,
        DAS_NONE = None,
        /// <summary>
        /// Undefined, like each None alias, is 0, the value a default-initialised field holds.
        /// </summary>
        Undefined = None,
        // Values that callers use and the list above lacks.
        CUAlarm = Local,
        [EnumMember]
        Controlpoint = 4,
        [EnumMember]
        DAS = 5,
        DAS200 = DASGroup,
        [EnumMember]
        DASCluster = 7,
        DASUNIlock = Local,
        Integrated = Local,
        [EnumMember]
        Main = 10,
        Major = DASGroup,
        [EnumMember]
        New = 12,
        One = Local,
        Owa_Dialogue = Local,
        [EnumMember]
        Shunt_MK4 = 15,
        [EnumMember]
        Standard = 16,
        [EnumMember]
        Traditional = 17,
        Two = DASGroup,
        [EnumMember]
        Udgaaende = 19,
        [EnumMember]
        Unilock_MK3 = 20,
        // Other spellings that callers use for the members above.
        one = One,
        /// <summary>
        /// one and two are lowercase aliases of One and Two, so they are 1 and 2 as well.
        /// </summary>
        two = Two,
    }
}
