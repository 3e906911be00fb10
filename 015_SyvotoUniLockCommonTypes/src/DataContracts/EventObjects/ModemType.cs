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
        CV61GsmV2 = 2,
        // Other spellings that callers use for the members above.
        CV61GSM_V2 = CV61GsmV2,
        Hayes = StandardHayes,
        HayesModem = StandardHayes,
        // Values that callers use and the list above lacks.
        [EnumMember]
        CV61 = 3,
        [EnumMember]
        LocalityCVxx = 7,
        [EnumMember]
        LocalityPhone = 8,
        [EnumMember]
        Verizon = 9,
    }
}
