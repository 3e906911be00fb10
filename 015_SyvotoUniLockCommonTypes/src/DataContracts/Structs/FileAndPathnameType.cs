/*
 * Two serializable record structs: one pairs a file name with a long size, the other carries a
 * path name with integer ID and ParentID values.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Structs
{
    [DataContract(Namespace = Globals.XmlNamespace)]
    public struct FilenameType
    {
        [DataMember]
        public string Filename;
        [DataMember]
        public long Size;
    }

    [DataContract(Namespace = Globals.XmlNamespace)]
    public struct PathnameType
    {
        [DataMember]
        public string Pathname;
        [DataMember]
        public int ID;
        [DataMember]
        public int ParentID;
    }
}
