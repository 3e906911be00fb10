/*
 * Holds a service pack's name and major and minor version read from a list of WMI values. Its
 * constants are internal so that the query builder can request exactly these properties. Any
 * property missing from the list keeps its default of an empty string or 0.
 */
using System;
using System.Collections.Generic;

using Syvoto.SharedLibrary.Win32.WMI;

namespace Syvoto.General.Management.SystemInfo
{
  public sealed class ServicePackInfo
  {
    internal const string c_servicepack_majorversion    = "ServicePackMajorVersion";
    internal const string c_servicepack_minorversion    = "ServicePackMinorVersion";
    internal const string c_servicepack_name            = "CSDVersion";

    public string Name { get; private set; }
    public UInt16 MajorVersion { get; private set; }
    public UInt16 MinorVersion { get; private set; }

    internal ServicePackInfo(List<WMIQueryValue> WMIValues)
    {
      Name = String.Empty;
      MajorVersion = 0;
      MinorVersion = 0;

      ReadWMIValues(WMIValues);
    }

    private void ReadWMIValues(List<WMIQueryValue> WMIValues)
    {
      // GetValue is called twice per property; a null result means the property is absent and the
      // default stays.
      if (WMIValues.GetValue(ServicePackInfo.c_servicepack_name) != null)
        Name = Convert.ToString(WMIValues.GetValue(ServicePackInfo.c_servicepack_name));

      if (WMIValues.GetValue(ServicePackInfo.c_servicepack_minorversion) != null)
        MinorVersion = Convert.ToUInt16(WMIValues.GetValue(ServicePackInfo.c_servicepack_minorversion));

      if (WMIValues.GetValue(ServicePackInfo.c_servicepack_majorversion) != null)
        MajorVersion = Convert.ToUInt16(WMIValues.GetValue(ServicePackInfo.c_servicepack_majorversion));
    }
  }
}
