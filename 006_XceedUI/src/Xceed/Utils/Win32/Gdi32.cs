using System;
using System.Runtime.InteropServices;

namespace Xceed.Utils.Win32
{
  /// <summary>
  /// P/Invoke declarations for GDI. The private constructor prevents instances.
  /// </summary>
  internal class Gdi32
  {
    #region Structures

    /// <summary>
    /// The layout must match the native structure field by field; the face name is a fixed buffer
    /// of 32 characters.
    /// </summary>
    [ StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto ) ]
    public struct LOGFONT
    {
      int lfHeight;
      int lfWidth;
      int lfEscapement;
      int lfOrientation;
      int lfWeight;
      byte lfItalic;
      byte lfUnderline;
      byte lfStrikeOut;
      byte lfCharSet;
      byte lfOutPrecision;
      byte lfClipPrecision;
      byte lfQuality;
      byte lfPitchAndFamily;
      [ MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 ) ]
      string lfFaceName;
    }

    #endregion

    #region Methods
    [ DllImport( "gdi32.dll", EntryPoint = "BitBlt" ) ]
    public static extern bool BitBlt( IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjectSource, int nXSrc, int nYSrc, uint dwRop );

    [ DllImport( "gdi32.dll", EntryPoint = "CreateCompatibleBitmap" ) ]
    public static extern IntPtr CreateCompatibleBitmap( IntPtr hDC, int nWidth, int nHeight );

    [ DllImport( "gdi32.dll", EntryPoint = "CreateCompatibleDC" ) ]
    public static extern IntPtr CreateCompatibleDC( IntPtr hDC );

    [ DllImport( "gdi32.dll", EntryPoint = "DeleteDC" ) ]
    public static extern bool DeleteDC( IntPtr hDC );

    /// <summary>
    /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error when the
    /// handle returned is zero.
    /// </summary>
    [ DllImport( "gdi32.dll", EntryPoint = "CreateBitmap", SetLastError = true ) ]
    public static extern IntPtr CreateBitmap( int nWidth, int nHeight, UInt32 cPlanes, UInt32 cBitsPerPel, IntPtr lpvBits );

    /// <summary>
    /// Overload that passes the bits as an array of 16-bit values instead of a pointer.
    /// </summary>
    [ DllImport( "gdi32.dll", EntryPoint = "CreateBitmap", SetLastError = true ) ]
    public static extern IntPtr CreateBitmap( int nWidth, int nHeight, UInt32 cPlanes, UInt32 cBitsPerPel, short[] lpvBits );

    [ DllImport( "gdi32.dll", EntryPoint = "CreatePatternBrush", SetLastError = true ) ]
    public static extern IntPtr CreatePatternBrush( IntPtr hbmp );

    /// <summary>
    /// The handles from CreateBitmap and CreatePatternBrush are not released automatically; callers
    /// must free them here.
    /// </summary>
    [ DllImport( "gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true ) ]
    public static extern bool DeleteObject( IntPtr hObject );

    /// <summary>
    /// Returns the object that was selected before, which should be selected back in before the DC
    /// is deleted.
    /// </summary>
    [ DllImport( "gdi32.dll", EntryPoint = "SelectObject", SetLastError = true ) ]
    public static extern IntPtr SelectObject( IntPtr hdc, IntPtr hgdiobj );

    /// <summary>Raster operations of PatBlt: how the brush pattern combines with the destination.</summary>
    internal static class PatBltMask
    {
      public const uint PATCOPY = 0x00F00021;
      public const uint PATINVERT = 0x005A0049;
      public const uint DSTINVERT = 0x00550009;
      public const uint BLACKNESS = 0x00000042;
      public const uint WHITENESS = 0x00FF0062;
    }

    [DllImport( "gdi32.dll", EntryPoint = "PatBlt", SetLastError = true )]
    public static extern bool PatBlt( IntPtr hdc, int nXLeft, int nYLeft, int nWidth, int nHeight, uint dwRop );


    private Gdi32()
    {
    } 
    #endregion

    #region Constants

    // Use these constants only for setting the raster operation mode of device context

    public const uint R2_BLACK = 1;
    public const uint R2_NOTMERGEPEN = 2;
    public const uint R2_MASKNOTPEN = 3;
    public const uint R2_NOTCOPYPEN = 4;
    public const uint R2_MASKPENNOT = 5;
    public const uint R2_NOT = 6;
    public const uint R2_XORPEN = 7;
    public const uint R2_NOTMASKPEN = 8;
    public const uint R2_MASKPEN = 9;
    public const uint R2_NOTXORPEN = 10;
    public const uint R2_NOP = 11;
    public const uint R2_MERGENOTPEN = 12;
    public const uint R2_COPYPEN = 13;
    public const uint R2_MERGEPENNOT = 14;
    public const uint R2_MERGEPEN = 15;
    public const uint R2_WHITE = 16;
    public const uint R2_LAST = 16;

    // These constants define the meaning of the three operands (destination, 
    // source and pattern) involved in raster operations.

    public const uint SRCCOPY = 0x00CC0020; /* dest = source                   */
    public const uint SRCPAINT = 0x00EE0086; /* dest = source OR dest           */
    public const uint SRCAND = 0x008800C6; /* dest = source AND dest          */
    public const uint SRCINVERT = 0x00660046; /* dest = source XOR dest          */
    public const uint SRCERASE = 0x00440328; /* dest = source AND (NOT dest )   */
    public const uint NOTSRCCOPY = 0x00330008; /* dest = (NOT source)             */
    public const uint NOTSRCERASE = 0x001100A6; /* dest = (NOT src) AND (NOT dest) */
    public const uint MERGECOPY = 0x00C000CA; /* dest = (source AND pattern)     */
    public const uint MERGEPAINT = 0x00BB0226; /* dest = (NOT source) OR dest     */
    public const uint PATCOPY = 0x00F00021; /* dest = pattern                  */
    public const uint PATPAINT = 0x00FB0A09; /* dest = DPSnoo                   */
    public const uint PATINVERT = 0x005A0049; /* dest = pattern XOR dest         */
    public const uint DSTINVERT = 0x00550009; /* dest = (NOT dest)               */
    public const uint BLACKNESS = 0x00000042; /* dest = BLACK                    */
    public const uint WHITENESS = 0x00FF0062; /* dest = WHITE                    */

    /// <summary>
    /// Flag that specifies that the bitmap will not be mirrored. This flag is intended for use when bitmaps created by the SO_CREATEBITMAP escape are used to draw into another SPOOL DC. <b>Windows XP/2000:</b> Not supported.
    /// </summary>
    public const uint NOMIRRORBITMAP = 0x80000000;
    /// <summary>
    /// Flag that specifies that windows based on memory DCs include the windows of the corresponding screen DC. This is especially helpful for top-down windows.
    /// </summary>
    public const uint CAPTUREBLT = 0x40000000; 

    #endregion
  }
}
