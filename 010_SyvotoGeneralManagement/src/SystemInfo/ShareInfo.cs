/*
 * Represents one Win32_Share object in root\CIMV2 through the WMIObject base. The parameterless
 * constructor gives an empty object for building a new share. The list constructor passes every
 * queried value to SetValue, and Status is marked for custom conversion.
 */
using System;
using System.Collections.Generic;
using System.Management;

using Syvoto.SharedLibrary.Win32.WMI;
using Syvoto.SharedLibrary.Win32.WMI.ComponentModel;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.General.Management.SystemInfo
{
  public class ShareInfo
    : WMIObject
  {
    internal ShareInfo()
    : base("Win32_Share", "root\\CIMV2")
    {
       Caption = null;
       Description = null;
       Name = null;
       Path = null;
       Status = ShareStatus.Unknown;
    }

    internal ShareInfo(List<WMIQueryValue> WmiValues)
     : base("Win32_Share", "root\\CIMV2")
    {
      // A null list is rejected with an ArgumentException naming WmiValues.
      if (WmiValues == null)
        throw new ArgumentException("Argument cannot be null", "WmiValues");

      foreach (WMIQueryValue WmiValue in WmiValues)
        SetValue(WmiValue);
    }

    [WMIField(IsReadOnly=true)]
    public string Caption { get; internal set; }

    [WMIField()]
    public string Description  { get; internal set; }
    
    [WMIField()]
    public string Name { get; internal set; }

    [WMIField()]
    public string Path { get; internal set; }
    
    [WMIField(IsReadOnly=true)]
    [CustomConversion()]
    public ShareStatus Status { get; internal set; }
    
    [WMIField()]
    public ShareType Type { get; internal set; }

    protected override void CustomCastValue(WMIQueryValue WmiValue)
    {
      // The value's text is parsed into a ShareStatus via TryGetParsedEnumValue before being
      // stored in Status.
      ShareStatus ShareStatus = ShareStatus.Unknown;
            WmiValue.Value.ToString().TryGetParsedEnumValue<ShareStatus>(out ShareStatus);
      Status = ShareStatus;
    }
  }
}
