/*
 * Poller event that reports on a license file download. Result says what kind of report it is,
 * Progress carries a number, Exception an error object and ClientHostname a machine name. The
 * enum's extra names are aliases without EnumMember, so they add no contract names.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct LicenseFileDownload : IPollerEventDataContainer
    {
        [DataMember]
        public LicenseFileDownloadResultType Result;

        [DataMember]
        public UException Exception;

        [DataMember]
        public int Progress;

        [DataMember]
        public String ClientHostname;
    }

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum LicenseFileDownloadResultType
    {
        [EnumMember]
        ProgressChanged = 0,
        [EnumMember]
        Error = 1,
        [EnumMember]
        Done = 2,
        [EnumMember]
        Cancelled = 3,
        [EnumMember]
        IllegalFileFormat = 4,
        // Values that callers use and the list above lacks.
        Canceled = Cancelled,
        /// <summary>
        /// Completed and Ok both equal Done, 2, so a Done result compares equal to either name.
        /// </summary>
        Completed = Done,
        Downloading = ProgressChanged,
        InvalidFile = IllegalFileFormat,
        Ok = Done,
    }
}
