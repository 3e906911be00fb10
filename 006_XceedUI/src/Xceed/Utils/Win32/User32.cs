/*
 * Declares the USER32 calls that get a device context for a window or the whole desktop and hand
 * it back; a DC taken with GetDCEx is returned with ReleaseDC on the same window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Xceed.Utils.Win32
{
  /// <summary>
  /// P/Invoke declarations for the USER device-context calls. The private constructor prevents
  /// instances.
  /// </summary>
  internal class User32
  {
    private User32()
    {
    }

    /// <summary>Options of GetDCEx.</summary>
    [Flags]
    public enum GetDCEX_FLAGS : uint
    {
      /// <summary>
      /// These flags combine with bitwise OR into the single flags argument of GetDCEx.
      /// </summary>
      DCX_WINDOW = 0x00000001,
      DCX_CACHE = 0x00000002,
      DCX_PARENTCLIP = 0x00000020,
      DCX_CLIPSIBLINGS = 0x00000010,
      DCX_CLIPCHILDREN = 0x00000008,
      DCX_LOCKWINDOWUPDATE = 0x00000400,
    }

    [DllImport( "user32.dll", EntryPoint = "GetDesktopWindow" )]
    public static extern IntPtr GetDesktopWindow();

    [DllImport( "user32.dll", EntryPoint = "GetDCEx" )]
    public static extern IntPtr GetDCEx( IntPtr hWnd, IntPtr hrgnClip, GetDCEX_FLAGS flags );

    [DllImport( "user32.dll", EntryPoint = "ReleaseDC" )]
    public static extern int ReleaseDC( IntPtr hWnd, IntPtr hDC );
  }
}
