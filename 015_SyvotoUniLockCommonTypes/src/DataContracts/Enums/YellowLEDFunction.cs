using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// How long the yellow LED stays lit; zero, the default, means eight seconds.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum YellowLEDFunction
    {
        [EnumMember]
        Show8Seconds = 0,
        [EnumMember]
        ShowAlways = 1,
        // Values that callers use and the list above lacks.
        DEACTIVATED = ShowAlways,
        ON = Show8Seconds,
    }
}
