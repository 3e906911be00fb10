/*
 * Maps Environment.OSVersion's platform and version numbers to an OSIdentifier value, gives that
 * value's name, and reports whether visual themes are available through OSFeature.
 */
using System;
using System.Windows.Forms;

namespace Xceed.UI.Adaptive
{
  public class SystemInfo
  {
    public enum OSIdentifier
    {
      Windows95,
      Windows98,
      WindowsMe,
      Windows3_51,
      Windows4_0,
      Windows2000,
      WindowsXP
    }
    /// <summary>
    /// Any platform, or any Win32Windows minor version not matched below, leaves the Windows95
    /// default in place. Win32NT major versions after 5 are reported as WindowsXP, the newest
    /// member.
    /// </summary>
    public static OSIdentifier GetOS()
    {
      OSIdentifier os = OSIdentifier.Windows95;

      int oSMinorVersion = System.Environment.OSVersion.Version.Minor;
      int oSMajorVersion = System.Environment.OSVersion.Version.Major;
      PlatformID oSPlatform = System.Environment.OSVersion.Platform;

      switch( oSPlatform )
      {
        // On Win32Windows only the minor version decides the result: 0, 10 and 90 map to
        // Windows95, Windows98 and WindowsMe.
        case PlatformID.Win32Windows:
          switch( oSMinorVersion )
          {
            case 0:
              os = OSIdentifier.Windows95;
              break;
            case 10:
              os = OSIdentifier.Windows98;
              break;
            case 90:
              os = OSIdentifier.WindowsMe;
              break;
          }
          break;
        case PlatformID.Win32NT:
          switch( oSMajorVersion )
          {
            case 3:
              os = OSIdentifier.Windows3_51;
              break;
            case 4:
              os = OSIdentifier.Windows4_0;
              break;
            // Major version 5 with minor 0 is Windows2000, and any other minor is WindowsXP.
            case 5:
              if( oSMinorVersion == 0 )
              {
                os = OSIdentifier.Windows2000;
              }
              else
              {
                os = OSIdentifier.WindowsXP;
              }
              break;
            default:
              os = OSIdentifier.WindowsXP;
              break;
          }
          break;
      }

      return os;
    }

    public static string GetOSName()
    {
      // Returns the enum member's name, for example "WindowsXP".
      return GetOS().ToString();
    }

    /// <summary>
    /// Answered by the Windows Forms OSFeature check, independent of the version mapping in GetOS.
    /// </summary>
    public static bool HasThemes()
    {
      return OSFeature.Feature.IsPresent( OSFeature.Themes );
    }
  }
}
