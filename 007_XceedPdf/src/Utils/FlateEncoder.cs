using System.IO;
using System.IO.Compression;

namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Compresses a stream's content for the FlateDecode filter: a zlib stream (RFC 1950), that is
	/// the 2-byte header, the deflate data and the Adler-32 of the input, high byte first.
	/// </summary>
	public class FlateEncoder : Encoder
	{
		public FlateEncoder() : base()
		{
		}

		public override OutputStream Encode( IOutputStream stream )
		{
			byte[] input = stream.Buffer;
			int size = stream.Size;

			MemoryStream memory = new MemoryStream();
			memory.WriteByte( 0x78 );
			memory.WriteByte( 0x9C );

			using( DeflateStream deflate = new DeflateStream( memory, CompressionMode.Compress, true ) )
				deflate.Write( input, 0, size );

			uint a = 1, b = 0;
			for( int i = 0; i < size; i++ )
			{
				a = ( a + input[ i ] ) % 65521;
				b = ( b + a ) % 65521;
			}
			uint adler = ( b << 16 ) | a;
			memory.WriteByte( ( byte )( adler >> 24 ) );
			memory.WriteByte( ( byte )( adler >> 16 ) );
			memory.WriteByte( ( byte )( adler >> 8 ) );
			memory.WriteByte( ( byte ) adler );

			OutputStream outStream = new OutputStream( ( int ) memory.Length + 1 );
			outStream.WriteUnchecked( memory.GetBuffer(), ( int ) memory.Length );
			return outStream;
		}
	}
}
