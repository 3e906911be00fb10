/*
 * Poller event that reports a license file update: the result, an error object, the file path, and
 * the old and new generating times. The enum's extra names are aliases that share values and carry
 * no EnumMember.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct LicenseFileUpdate : IPollerEventDataContainer
    {
        [DataMember]
        public LicenseFileUpdateResultType Result;

        [DataMember]
        public UException Exception;

        [DataMember]
        public String LicenseFilePath;

        [DataMember]
        public DateTime OldGeneratingTime;

        [DataMember]
        public DateTime NewGeneratingTime;
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum LicenseFileUpdateResultType
    {
        [EnumMember]
        OK = 0,
        [EnumMember]
        FileNotFound = 1,
        [EnumMember]
        FileEmpty = 2,
        [EnumMember]
        Error = 3,
        // Other spellings that callers use for the members above.
        Ok = OK,
        // Values that callers use and the list above lacks.
        Completed = OK,
        /// <summary>
        /// EmptyFileNewCfg and NewFileEmpty both equal FileEmpty; MissingFileNewCfg and
        /// SourceFileNotFound both equal FileNotFound.
        /// </summary>
        EmptyFileNewCfg = FileEmpty,
        MissingFileNewCfg = FileNotFound,
        NewFileEmpty = FileEmpty,
        SourceFileNotFound = FileNotFound,
        UnknownException = Error,
    }
}
