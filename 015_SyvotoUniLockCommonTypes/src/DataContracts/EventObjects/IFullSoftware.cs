/*
 * Describes a software release by type, number, major and minor version and revision. AsArray
 * exposes it as bytes, and CopyFrom takes values from another IFullSoftware.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public interface IFullSoftware
    {
        SoftwareRevisionType Revision { get; set; }
        String SoftwareType { get; set; }
        Byte MinorVersion { get; set; }
        UInt16 SoftwareNumber { get; set; }
        Byte MajorVersion { get; set; }
        IEnumerable<Byte> AsArray { get; }
        void CopyFrom(IFullSoftware source);
    }
}
