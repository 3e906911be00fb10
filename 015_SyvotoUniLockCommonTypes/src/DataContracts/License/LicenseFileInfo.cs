using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
    /// <summary>Class to contain LICENCE-FILE - public information</summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class LicenseFileInfo
    {
        /// <summary>Constructs LICENCE FILE information container with no values - i.e invalid representation</summary>
        public LicenseFileInfo()
        {
            CfgEditorName = string.Empty;
            CfgSoftwareNumber = 0;
            CfgSoftwareVersion = 0;
            CfgSoftwareRevision = DateTime.MinValue;
            CfgFileGeneratingTime = DateTime.MinValue;
            CfgFilePath = string.Empty;
        }

        /// <summary>Public member: name of editor (from content of License.dat file)</summary>
        [DataMember]
        public string CfgEditorName;

        /// <summary>Public member: soft no from license file</summary>
        [DataMember]
        public uint CfgSoftwareNumber;

        /// <summary>Public member: soft version from license file</summary>
        [DataMember]
        public uint CfgSoftwareVersion;

        /// <summary>Public member: software revision</summary>
        [DataMember]
        public DateTime CfgSoftwareRevision;

        /// <summary>Public member: time the license.dat file is generated</summary>
        [DataMember]
        public DateTime CfgFileGeneratingTime;

        /// <summary>Public member: license file path which content this class is holding</summary>
        [DataMember]
        public string CfgFilePath;
    }
}
