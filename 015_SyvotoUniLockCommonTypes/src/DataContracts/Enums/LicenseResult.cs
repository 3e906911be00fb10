/*
 * Returns the outcome of licence handling: Ok (0), a general Error (1), licence file and code
 * reading errors from 2 to 14, and further marked results from 15 to 31. OK, NoError and Valid are
 * unmarked aliases of Ok, so a success check can compare against Ok alone.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum LicenseResult
    {
        #region OK / Struktur resultater

        [EnumMember]
        Ok = 0,

        /// <summary>
        /// Ok and its aliases are the only 0 values, so success is a test against 0, and every
        /// other result is non-zero.
        /// </summary>
        [EnumMember]
        Error = 1, // Denne retur bruges de fleste steder hvor der ikke er en rigtig matchende returkode - så mangler
        // noget. 

        #endregion OK / Struktur resultater

        #region Fejlkoder ved læsning af licensfil

        [EnumMember]
        NoLicenseCode = 2,

        [EnumMember]
        NoLicenseFile = 3,

        [EnumMember]
        InvalidLicenseCode = 4,

        [EnumMember]
        InvalidPath = 5,

        [EnumMember]
        NoCfgFile = 6,

        [EnumMember]
        CouldNotOpenLicenseFile = 7,

        [EnumMember]
        CouldNotWriteFile = 8,

        [EnumMember]
        NoVendorsToSave = 9,

        [EnumMember]
        LicenseFileReadError = 10,

        [EnumMember]
        LicenseNotInCfg = 11,

        [EnumMember]
        LicenseChecksumError = 12,

        [EnumMember]
        ProgramUpdateDateExpired = 13,

        [EnumMember]
        InvalidCfgFile = 14,

        #endregion Fejlkoder ved læsning af licensfil
        // Other spellings that callers use for the members above.
        OK = Ok,
        // Values that callers use and the list above lacks.
        [EnumMember]
        BadCfgLicenseSwNr = 15,
        [EnumMember]
        CfgFileNotFound = 16,
        [EnumMember]
        CouldNotWriteLicenseFile = 17,
        /// <summary>
        /// Demo (18) is a result code in its own right. It has no tie to the Demo flag (4) in
        /// LicenseFlags.
        /// </summary>
        [EnumMember]
        Demo = 18,
        [EnumMember]
        InvalidLicense = 19,
        [EnumMember]
        LicenseFileNotFound = 20,
        [EnumMember]
        LicenseFileNotUpdatedYet = 21,
        [EnumMember]
        LicenseFilePathNotFound = 22,
        [EnumMember]
        LicenseKeyNotMatchingCfgFileLicenseKey = 23,
        [EnumMember]
        LicenseMissmatch = 24,
        [EnumMember]
        LicenseNumberNotFound = 25,
        [EnumMember]
        LicenseNumberOrKeyMismatch = 26,
        NoError = Ok,
        [EnumMember]
        NoVendorStringsToSave = 28,
        [EnumMember]
        NotActivated = 29,
        [EnumMember]
        SWRevisionToHigh = 30,
        [EnumMember]
        Unspecified = 31,
        Valid = Ok,
    }
}
