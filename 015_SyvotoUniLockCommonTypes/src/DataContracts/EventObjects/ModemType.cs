using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Modem model; zero, the default, is Unknown.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ModemType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        StandardHayes = 1,
        [EnumMember]
        CV61GsmV2 = 2
    }
}
