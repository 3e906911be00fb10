namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Starts at 1; a default 0 maps to no style.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum GradientStyleEnum
    {
        [EnumMember]
        Horizontal = 1, 

        [EnumMember]
        Vertical = 2, 

        [EnumMember]
        Diagonal = 3, 

        // Øverste højre hjørne mod nederste venstre hjørne.
        [EnumMember]
        Center = 4, // Ydre del mod center
        // Other spellings that callers use for the members above: the editor stores the style ids 1-4
        // and the renderer draws one case for each (left to right, diagonal, path gradient to centre).
        Horization = Horizontal,
        ForwardDiagonal = Vertical,
        BackwardDiagonal = Diagonal,
        Radial = Center,
    }
}
