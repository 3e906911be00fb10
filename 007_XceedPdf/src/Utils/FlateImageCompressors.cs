using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Writes an image's samples uncompressed, row by row from the top, for an image XObject that
	/// the document then compresses with FlateDecode: 8-bit RGB, 8-bit grey, or 1 bit per pixel.
	/// Grey is weighted 0.3R + 0.6G + 0.1B, as in the CCITT compressor.
	/// </summary>
	public abstract class FlateImageCompressor : ImageCompressor
	{
		// The pixels as 24bpp B, G, R triples, rows padded to the stride.
		protected static byte[] ReadPixels( System.Drawing.Image image, out int width, out int height, out int stride )
		{
			Bitmap bmp = image as Bitmap;
			bool cloned = false;
			if( bmp == null )
			{
				bmp = new Bitmap( image );
				cloned = true;
			}

			width = bmp.Width;
			height = bmp.Height;
			BitmapData data = bmp.LockBits( new System.Drawing.Rectangle( 0, 0, width, height ), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb );
			stride = data.Stride;
			byte[] pixels = new byte[ stride * height ];
			Marshal.Copy( data.Scan0, pixels, 0, pixels.Length );
			bmp.UnlockBits( data );

			if( cloned )
				bmp.Dispose();

			return pixels;
		}

		protected static int Grey( byte[] pixels, int index )
		{
			return ( pixels[ index + 2 ] * 3 + pixels[ index + 1 ] * 6 + pixels[ index ] ) / 10;
		}

		public override bool Equals( ImageCompressor compressor )
		{
			return compressor != null && compressor.GetType() == GetType();
		}
	}

	public class FlateRGBImageCompressor : FlateImageCompressor
	{
		public override void Compress( System.Drawing.Image image, IOutputStream stream )
		{
			if( image == null )
				return;

			int width, height, stride;
			byte[] pixels = ReadPixels( image, out width, out height, out stride );
			byte[] row = new byte[ width * 3 ];

			for( int y = 0; y < height; y++ )
			{
				for( int x = 0, i = y * stride; x < width; x++, i += 3 )
				{
					row[ x * 3 ] = pixels[ i + 2 ];
					row[ x * 3 + 1 ] = pixels[ i + 1 ];
					row[ x * 3 + 2 ] = pixels[ i ];
				}
				stream.WriteUnchecked( row, row.Length );
			}
		}
	}

	public class FlateGreyImageCompressor : FlateImageCompressor
	{
		public override void Compress( System.Drawing.Image image, IOutputStream stream )
		{
			if( image == null )
				return;

			int width, height, stride;
			byte[] pixels = ReadPixels( image, out width, out height, out stride );
			byte[] row = new byte[ width ];

			for( int y = 0; y < height; y++ )
			{
				for( int x = 0; x < width; x++ )
					row[ x ] = ( byte ) Grey( pixels, y * stride + x * 3 );
				stream.WriteUnchecked( row, row.Length );
			}
		}
	}

	/// <summary>
	/// One bit per pixel, first pixel in the high bit, each row padded to whole bytes; a pixel
	/// brighter than Level is 1 (white).
	/// </summary>
	public class FlateBWImageCompressor : FlateImageCompressor
	{
		private int _level;

		public FlateBWImageCompressor() : this( 127 )
		{
		}

		public FlateBWImageCompressor( int level )
		{
			_level = level;
		}

		public int Level
		{
			get { return _level; }
			set { _level = value; }
		}

		public override void Compress( System.Drawing.Image image, IOutputStream stream )
		{
			if( image == null )
				return;

			int width, height, stride;
			byte[] pixels = ReadPixels( image, out width, out height, out stride );
			byte[] row = new byte[ ( width + 7 ) / 8 ];

			for( int y = 0; y < height; y++ )
			{
				System.Array.Clear( row, 0, row.Length );
				for( int x = 0; x < width; x++ )
				{
					if( Grey( pixels, y * stride + x * 3 ) > _level )
						row[ x >> 3 ] |= ( byte )( 0x80 >> ( x & 7 ) );
				}
				stream.WriteUnchecked( row, row.Length );
			}
		}
	}
}
