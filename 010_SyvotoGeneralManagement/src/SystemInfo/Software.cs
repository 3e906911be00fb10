/*
 * Gathers operating system information at construction: one Win32_OperatingSystem query supplies
 * the service pack values, and WindowsOS reads the version from the runtime.
 */
using System.Collections.Generic;
using System.Linq;

using Syvoto.SharedLibrary.Win32.WMI;

namespace Syvoto.General.Management.SystemInfo
{
  public class Software
  {
    private const string WMI_HARDWARE_SCOPE = @"root\cimv2";
    private const string WMI_PROCESSOR_INFO = "Select * from Win32_OperatingSystem ";

    public ServicePackInfo ServicePack { get; private set; }
    public WindowsOS WindowsOS { get; private set; }
    
    public Software()
    {
      WmiQueryOperatingSystem();
    }

    private void WmiQueryOperatingSystem()
    {
      List<WMIQueryValue> WmiValues = QueryFactory.CreateQueryValueList(new string[] { ServicePackInfo.c_servicepack_name,
                                                                                       ServicePackInfo.c_servicepack_minorversion,
                                                                                       ServicePackInfo.c_servicepack_majorversion
                                                                                      }
                                                                    );

      // The query's success flag is ignored and ServicePackInfo is built from the list either way,
      // so values the query did not fill keep their defaults of an empty name and zero versions.
      WMIQuery.QueryGetList(WMI_PROCESSOR_INFO, WMI_HARDWARE_SCOPE, ref WmiValues);

      ServicePack = new ServicePackInfo(WmiValues);
      WindowsOS = new WindowsOS();
    }
  }
}
