/*
 * Classifies the running Windows version from Environment.OSVersion into a WindowsGeneration,
 * keeping the raw major and minor numbers and the version string alongside. Major 4 is split by
 * platform into NT or the 95/98/ME line, majors 5, 6 and 10 are split by minor number, and any
 * other major throws NotSupportedException. A known major with an unlisted minor, such as 5.2,
 * leaves Generation at 0, which no member names.
 */
using System;  
   
namespace Syvoto.General.Management.SystemInfo  
{  
  public sealed class WindowsOS  
  {  
    /// <summary>
    /// Values ascend in release order from 1, and the aliases below share those numbers.
    /// </summary>
    public enum WindowsGeneration : UInt16  
     {  
      Win_95  = 1,  
      Win_98  = 2,  
      Win_ME  = 3,  
      Win_NT  = 4,  
      Win_2000  = 5,  
      Win_XP  = 6,  
      Win_Vista  = 7,  
      Win_7  = 8,  
      Win_8  = 9,  
      Win_8_1  = 10,  
      Win_10  = 11,
      // The names the callers use for the same generations.
      WindowsXP = Win_XP,
      WindowsVista = Win_Vista,
      Windows7 = Win_7,
      Windows8 = Win_8,
      Windows8x = Win_8,
      Windows81 = Win_8_1,
      Windows10 = Win_10
     }  
   
    public WindowsOS()  
    {  
      OperatingSystem os = Environment.OSVersion;  
      PlatformID pid = os.Platform;  
      int platform = (int)pid;  
   
      // Environment.OSVersion can report 6.2 on later Windows when the application is not
      // manifested for them, which this code reads as Win_8.
      if ((os.Version.Major == 4))  
      {  
        if ((platform == (int)PlatformID.Win32NT))  
        {  
          Generation = WindowsGeneration.Win_NT;  
        }  
        else if ((platform == (int)PlatformID.Win32Windows))  
        {  
          // On the Win32Windows platform, 4.0 is Win_95, 4.10 Win_98 and 4.90 Win_ME.
          switch (os.Version.Minor)  
          {  
            case 0:  
              {  
                Generation = WindowsGeneration.Win_95;  
                break;  
              }  
            case 10:  
              {  
                Generation = WindowsGeneration.Win_98;  
                break;  
              }  
            case 90:  
              {  
                Generation = WindowsGeneration.Win_ME;  
                break;  
              }  
          }  
        }  
      }  
      else if ((os.Version.Major == 5))  
      {  
        switch (os.Version.Minor)  
        {  
          case 0:  
            {  
              Generation = WindowsGeneration.Win_2000;  
              break;  
            }  
          case 1:  
            {  
              Generation = WindowsGeneration.Win_XP;  
              break;  
            }  
        }
      }
      else if (os.Version.Major == 6)
      {
        switch (os.Version.Minor)
        {
          case 0:
          {
            Generation = WindowsGeneration.Win_Vista;
            break;
          }

          case 1:
          {
            Generation = WindowsGeneration.Win_7;
            break;
          }

          case 2:
          {
            Generation = WindowsGeneration.Win_8;
            break;
          }

          case 3:
          {
            Generation = WindowsGeneration.Win_8_1;
            break;
          }
        }
      }
      else if (os.Version.Major == 10)
      {
        // Only 10.0 is accepted, so Windows 11, which also reports 10.0, is classified as Win_10.
        if (os.Version.Minor == 0)  
        {  
          Generation = WindowsGeneration.Win_10;  
        }  
      }
      else
        throw new NotSupportedException("Unknown operating system!");
      
      // Set only when no exception was thrown above, so every constructed object carries the raw
      // numbers.
      MinorVersion = os.Version.Minor;  
      MajorVersion = os.Version.Major;  
      Name = os.VersionString;  
    }  
   
    public WindowsGeneration Generation { get; private set; }  
    public int MinorVersion { get; private set; }  
    public int MajorVersion { get; private set; }  
    public string Name { get; private set; }  
  }  
}  
