using System.Collections.Generic;
using Syvoto.SharedLibrary.Win32.WMI;

namespace Syvoto.General.Management.SystemInfo
{
    /// <summary>
    /// A class that fills itself from a WMI query.
    /// </summary>
    public interface IWMIConsumer
    {
        void PerformWmiQuery();
        void FillObject(List<WMIQueryValue> WMIValueList);
    }

    /// <summary>
    /// Type of a Win32_Share.
    /// </summary>
    public enum ShareType : uint
    {
        DISK_DRIVE = 0
    }
}
