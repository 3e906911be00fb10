/*
 * Converts a Bitmap into a 32bpp ARGB Bitmap, keeping each pixel's alpha byte, and can also crop
 * it. ConvertToArgb saves the image as a BMP to a temporary file. ConvertBitmapFromFile then reads
 * the whole file into m_bytes, and the byte helpers decode little-endian header fields and pixels
 * from that array. Set NewWidth, NewHeight, ImageOffsetX and ImageOffsetY before calling
 * ConvertToArgb, because they choose which rectangle of the source is copied. The result is null
 * unless the saved file is a single-plane 32-bit BMP and at least one pixel has an alpha strictly
 * between 0 and 255.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Globalization;

namespace Xceed.UI.Adaptive
{
  internal class BitmapConversion
  {
    #region ImageOffsetY Integer Property

    public int ImageOffsetY
    {
      get
      {
        return m_imageOffsetY;
      }
      set
      {
        m_imageOffsetY = value;
      }
    }

    #endregion

    #region ImageOffsetX Integer Property

    public int ImageOffsetX
    {
      get
      {
        return m_imageOffsetX;
      }
      set
      {
        m_imageOffsetX = value;
      }
    }

    #endregion

    #region NewHeight Integer Property

    public int NewHeight
    {
      get
      {
        return m_newHeight;
      }
      set
      {
        m_newHeight = value;
      }
    }

    #endregion

    #region NewWidth Integer Property

    public int NewWidth
    {
      get
      {
        return m_newWidth;
      }
      set
      {
        m_newWidth = value;
      }
    }

    #endregion

    /// <summary>
    /// The temporary file is deleted once parsing returns. The result is exactly what
    /// ConvertBitmapFromFile produced, including null for a rejected header or an image with no
    /// partial alpha.
    /// </summary>
    public Bitmap ConvertToArgb( Bitmap bitmap )
    {
      Bitmap retBitmap = null;

      string tempFile = string.Empty;
      tempFile = Path.GetTempFileName();
      bitmap.Save( tempFile, ImageFormat.Bmp );
      retBitmap = this.ConvertBitmapFromFile( tempFile );

      if( tempFile != string.Empty )
      {
        File.Delete( tempFile );
        tempFile = string.Empty;
      }

      if( retBitmap != null )
        return retBitmap;
      return null;
    }

    private byte[] m_bytes;

    private int m_imageOffsetX;

    private int m_imageOffsetY;

    private int m_newHeight;

    private int m_newWidth;

    /// <summary>
    /// Reads two bytes little-endian: for example, bytes 0x20, 0x00 give 0x20 + 0x100 * 0 = 32, the
    /// bit count a 32bpp BMP carries at offset 28.
    /// </summary>
    private ushort BytesToShort( int offset )
    {
      return (ushort)( Convert.ToInt32( m_bytes[ offset ], CultureInfo.InvariantCulture )
        + ( 0x100 * Convert.ToInt32( m_bytes[ offset + 1 ], CultureInfo.InvariantCulture ) ) );
    }

    /// <summary>
    /// BMP pixel data is stored blue, green, red, alpha, so offset + 3 is passed as alpha, + 2 as
    /// red, + 1 as green and offset itself as blue.
    /// </summary>
    private Color BytesToColor( int offset )
    {
      return Color.FromArgb( Convert.ToInt32( m_bytes[ offset + 3 ], CultureInfo.InvariantCulture ),
        Convert.ToInt32( m_bytes[ offset + 2 ], CultureInfo.InvariantCulture ),
        Convert.ToInt32( m_bytes[ offset + 1 ], CultureInfo.InvariantCulture ),
        Convert.ToInt32( m_bytes[ offset ], CultureInfo.InvariantCulture ) );
    }

    /// <summary>
    /// Reads four bytes little-endian: for example, 36 00 10 00 gives 0x36 + 0x10 * 0x10000 = 54 +
    /// 1048576 = 1048630.
    /// </summary>
    private int BytesToInt( int offset )
    {
      return Convert.ToInt32( m_bytes[ offset ], CultureInfo.InvariantCulture )
        + ( 0x100 * Convert.ToInt32( m_bytes[ offset + 1 ], CultureInfo.InvariantCulture ) )
        + ( 0x10000 * Convert.ToInt32( m_bytes[ offset + 2 ], CultureInfo.InvariantCulture ) )
        + ( 0x1000000 * Convert.ToInt32( m_bytes[ offset + 3 ], CultureInfo.InvariantCulture ) );
    }

    private char ByteToChar( int offset )
    {
      return Convert.ToChar( m_bytes[ offset ], CultureInfo.InvariantCulture );
    }

    /// <summary>
    /// Header fields are read at fixed offsets: 0 and 1 for the signature, 2 for the file size, 10
    /// for the pixel-data start, 18 and 22 for width and height, 26 for planes and 28 for bits per
    /// pixel.
    /// </summary>
    private Bitmap ConvertBitmapFromFile( string fileName )
    {
      char identifier1 = '\0';
      char identifier2 = '\0';
      int fileSize = 0;
      int width = 0;
      int height = 0;
      ushort planes = 0;
      ushort bitCount = 0;
      int offsetBytes = 0;

      FileStream fileStream = new FileStream( fileName, FileMode.Open );
      int bytesToRead = (int)fileStream.Length;
      m_bytes = new byte[ bytesToRead ];
      int bytesRead = fileStream.Read( m_bytes, 0, bytesToRead );
      fileStream.Close();

      // A short read returns null before any header field is inspected, so the offset reads never
      // run on a partly filled array.
      if( bytesRead != bytesToRead )
        return null;

      identifier1 = this.ByteToChar( 0 );
      identifier2 = this.ByteToChar( 1 );
      fileSize = this.BytesToInt( 2 );
      offsetBytes = this.BytesToInt( 10 );

      if( ( identifier1 != 'B' ) || ( identifier2 != 'M' ) || ( fileSize != bytesToRead ) )
        return null;

      width = this.BytesToInt( 18 );
      height = this.BytesToInt( 22 );
      planes = this.BytesToShort( 26 );
      bitCount = this.BytesToShort( 28 );

      if( ( planes != 1 ) || ( bitCount != 32 ) ) // No need to continue if the source bitmap is invalid
        return null;

      // A NewHeight or NewWidth of zero or less keeps the source dimension.
      int newHeight = height;
      int newWidth = width;

      // Verify if any value has been initialized for final size
      if( m_newHeight > 0 )
        newHeight = m_newHeight;

      if( m_newWidth > 0 )
        newWidth = m_newWidth;

      Bitmap retBitmap = new Bitmap( newWidth, newHeight, PixelFormat.Format32bppArgb );

      // Each 32bpp row is width * 4 bytes with no padding, so skipping ImageOffsetY rows is a
      // plain multiply: with width 100, ImageOffsetY 2 and pixels at 54, reading starts at 54 + 2
      // * 400 = 854.
      int byteIndex = offsetBytes + ( m_imageOffsetY * ( width * 4 ) );
      // Bytes to skip after a copied row so that the next row starts at its own X offset: with
      // width 100, newWidth 80 and ImageOffsetX 5, this is 20 * 4 - 20 = 60, and 20 + 320 + 60 =
      // 400 bytes, which is one full source row.
      int extraOffset = ( width - newWidth ) * 4 - (m_imageOffsetX * 4);
      bool hasTransparency = false;

      // Rows are read in file order but written from the bottom destination row upward, because a
      // BMP with positive height stores its bottom row first.
      for( int j = newHeight - 1; j >= 0; j-- )
      {
        //Add some bytes for the starting position
        byteIndex += m_imageOffsetX * 4;
        for( int i = 0; i < newWidth; i++ )
        {
          Color color = BytesToColor( byteIndex );
          // Only partial alpha sets the flag, so an image whose pixels are all fully opaque or
          // fully clear leaves it false.
          if( ( !hasTransparency ) && ( color.A != 255 ) && ( color.A != 0 ) )
            hasTransparency = true;
          retBitmap.SetPixel( i, j, color );
          byteIndex += 4;
        }
        //Set the index at the end of this line
        byteIndex = byteIndex + extraOffset;
      }

      // Without any partially transparent pixel the built bitmap is discarded and null is
      // returned.
      return ((hasTransparency) ? retBitmap : null);
    }
  }
}
