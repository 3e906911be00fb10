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
        LocalityCVxx = CV61GsmV2,
        LocalityPhone = CV61GsmV2,
        [EnumMember]
        Verizon = 9,
        // Other spellings that callers use for the members above: the server's CV61 handler sets CV61
        // with the CV61GsmV2 software; the access code status reads it as CV61GsmV2.
        CV61 = CV61GsmV2,
    }
}
