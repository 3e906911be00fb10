/*
 * Declares managed mirrors of the user32 input structures and constants, P/Invoke entry points for
 * injecting keyboard and mouse events and for mapping keys, and one helper. The helper converts a
 * primary-screen pixel position to the 0–65535 range used for absolute mouse coordinates. Callers
 * fill INPUT records, setting type from the INPUT_* constants, and pass an array of them to
 * SendInput.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Xceed.Utils.Win32
{
  internal class UserInput
  {
    #region External types definitions

    [StructLayout( LayoutKind.Sequential )]
    internal struct HARDWAREINPUT
    {
      public int uMsg;
      public short wParamL;
      public short wParamH;
    }

    [StructLayout( LayoutKind.Sequential )]
    internal struct KEYBDINPUT
    {
      /// <summary>
      /// wVk and wScan are 16-bit, like the native WORD fields. dwExtraInfo is IntPtr, so its size
      /// follows the process bitness.
      /// </summary>
      public short wVk;
      public short wScan;
      public int dwFlags;
      public int time;
      public IntPtr dwExtraInfo;
    }

    [StructLayout( LayoutKind.Sequential )]
    internal struct MOUSEINPUT
    {
      public int dx;
      public int dy;
      public int mouseData;
      public int dwFlags;
      public int time;
      public IntPtr dwExtraInfo;
    }

    /// <summary>
    /// The mouse, keyboard and hardware members overlap in the union after the type field. The
    /// union is aligned like the native one: at offset 4 in a 32-bit process and at offset 8 in a
    /// 64-bit one. The type field decides which one user32 reads.
    /// </summary>
    [StructLayout( LayoutKind.Sequential )]
    internal struct INPUT
    {
      public int type;
      /// <summary>
      /// SendInput requires cbSize to equal the marshaled size of INPUT, and MOUSEINPUT, the
      /// largest member, determines that size.
      /// </summary>
      public INPUTUNION u;
    }

    [StructLayout( LayoutKind.Explicit )]
    internal struct INPUTUNION
    {
      [FieldOffset( 0 )]
      public MOUSEINPUT mi;
      [FieldOffset( 0 )]
      public KEYBDINPUT ki;
      [FieldOffset( 0 )]
      public HARDWAREINPUT hi;
    }

    #endregion External types definitions

    #region External constants declarations

    /// <summary>
    /// KF_* values are bits in the high word of a keystroke message's lParam. They are not
    /// KEYEVENTF flags for KEYBDINPUT.dwFlags.
    /// </summary>
    internal const ushort KF_EXTENDED = 0x0100;
    internal const ushort KF_DLGMODE = 0x0800;
    internal const ushort KF_MENUMODE = 0x1000;
    internal const ushort KF_ALTDOWN = 0x2000;
    internal const ushort KF_REPEAT = 0x4000;
    internal const ushort KF_UP = 0x8000;

    internal const ushort MOUSEEVENTF_MOVE = 0x0001;
    internal const ushort MOUSEEVENTF_LEFTDOWN = 0x0002;
    internal const ushort MOUSEEVENTF_LEFTUP = 0x0004;
    internal const ushort MOUSEEVENTF_RIGHTDOWN = 0x0008;
    internal const ushort MOUSEEVENTF_RIGHTUP = 0x0010;
    internal const ushort MOUSEEVENTF_MIDDLEDOWN = 0x0020;
    internal const ushort MOUSEEVENTF_MIDDLEUP = 0x0040;
    internal const ushort MOUSEEVENTF_XDOWN = 0x0080;
    internal const ushort MOUSEEVENTF_XUP = 0x0100;
    internal const ushort MOUSEEVENTF_WHEEL = 0x0800;
    internal const ushort MOUSEEVENTF_VIRTUALDESK = 0x4000;
    /// <summary>
    /// With MOUSEEVENTF_ABSOLUTE, dx and dy are normalized 0–65535 coordinates such as
    /// ScreenPointToMouseInput produces. Adding MOUSEEVENTF_VIRTUALDESK maps them over the whole
    /// virtual desktop instead of the primary screen that the helper measures.
    /// </summary>
    internal const ushort MOUSEEVENTF_ABSOLUTE = 0x8000;

    internal const int INPUT_MOUSE = 0;
    internal const int INPUT_KEYBOARD = 1;
    internal const int INPUT_HARDWARE = 2;

    #endregion External constants declarations

    #region User32 wrappers

    [DllImport( "user32.dll" )]
    internal static extern uint SendInput( uint nInputs, INPUT[] pInputs, int cbSize );

    /// <summary>
    /// keybd_event and mouse_event inject one event per call, while SendInput takes a batch.
    /// </summary>
    [DllImport( "user32.dll" )]
    internal static extern void keybd_event( byte bVk, byte bScan, int dwFlags, IntPtr dwExtraInfo );

    [DllImport( "user32.dll" )]
    internal static extern void mouse_event( int dwFlags, int dx, int dy, int dwData, IntPtr dwExtraInfo );

    /// <summary>
    /// Translates between virtual-key codes, scan codes and characters; uMapType selects the
    /// direction.
    /// </summary>
    [DllImport( "user32.dll" )]
    internal static extern uint MapVirtualKey( uint uCode, uint uMapType );

    #endregion User32 wrappers

    #region Helper methods
    internal static void ScreenPointToMouseInput( int screenX, int screenY, out int mouseInputX, out int mouseInputY )
    {
      Rectangle bounds = Screen.PrimaryScreen.Bounds;
      // Scales by 65535 over the primary screen width using integer division: on a 1920-pixel-wide
      // screen, x = 960 gives 62913600 / 1920 = 32767. The product is computed in int, so it stays
      // in range only while the coordinate is below about 32768.
      mouseInputX = ( 65535 * screenX ) / bounds.Width;
      mouseInputY = ( 65535 * screenY ) / bounds.Height;
    }

    #endregion Helper methods
  }
}
