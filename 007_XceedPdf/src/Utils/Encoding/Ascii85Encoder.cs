using Xceed.Pdf.Utils.Collections;

namespace Xceed.Pdf.Utils.Encoding
{
	/// <summary>
	/// ASCII base-85 encoding for the ASCII85Decode filter: each 4 bytes become 5 characters from
	/// '!' to 'u', an all-zero group becomes 'z', a last partial group of n bytes gives n + 1
	/// characters, and the data ends with the "~>" marker.
	/// </summary>
	public class Ascii85Encoder : IEncoder
	{
		public ByteArray Encode( byte[] buffer )
		{
			return Encode( buffer, 0, buffer.Length );
		}

		public ByteArray Encode( byte[] buffer, int size )
		{
			return Encode( buffer, 0, size );
		}

		public ByteArray Encode( byte[] buffer, int offset, int size )
		{
			ByteArray result = new ByteArray( size * 5 / 4 + 8 );
			byte[] chars = new byte[ 5 ];
			int end = offset + size;

			for( int i = offset; i < end; i += 4 )
			{
				int count = end - i < 4 ? end - i : 4;
				uint tuple = 0;
				for( int j = 0; j < 4; j++ )
					tuple = ( tuple << 8 ) | ( j < count ? buffer[ i + j ] : ( byte ) 0 );

				if( tuple == 0 && count == 4 )
				{
					result.Add( ( byte ) 'z' );
					continue;
				}

				for( int j = 4; j >= 0; j-- )
				{
					chars[ j ] = ( byte )( tuple % 85 + '!' );
					tuple /= 85;
				}
				result.Add( chars, 0, count + 1 );
			}

			result.Add( ( byte ) '~' );
			result.Add( ( byte ) '>' );
			return result;
		}
	}
}
