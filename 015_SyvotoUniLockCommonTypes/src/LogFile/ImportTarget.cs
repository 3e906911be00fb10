/*
 * Lists import targets numbered from 1, so the default value 0 names no member.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    public enum ImportTarget
    {
        [EnumMember]
        SqlDatabase = 1,

        [EnumMember]
        XmlFile
    }
}
