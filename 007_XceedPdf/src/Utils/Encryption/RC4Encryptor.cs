using System;

namespace Xceed.Pdf.Utils.Encryption
{
  /// <summary>
  /// RC4 stream cipher, as used by the PDF standard security handler. Encrypting and decrypting
  /// are the same operation; only the first keyLength bytes of the key are used.
  /// </summary>
  public class RC4Encryptor
  {
    public byte[] Encrypt( byte[] data, byte[] key, int keyLength )
    {
      return this.Encrypt( data, data.Length, key, keyLength );
    }

    public byte[] Encrypt( byte[] data, int size, byte[] key, int keyLength )
    {
      keyLength = Math.Min( keyLength, key.Length );

      byte[] state = new byte[ 256 ];
      for( int i = 0; i < 256; i++ )
        state[ i ] = ( byte )i;

      for( int i = 0, j = 0; i < 256; i++ )
      {
        j = ( j + state[ i ] + key[ i % keyLength ] ) & 0xff;
        byte swap = state[ i ];
        state[ i ] = state[ j ];
        state[ j ] = swap;
      }

      byte[] result = new byte[ size ];
      for( int n = 0, i = 0, j = 0; n < size; n++ )
      {
        i = ( i + 1 ) & 0xff;
        j = ( j + state[ i ] ) & 0xff;
        byte swap = state[ i ];
        state[ i ] = state[ j ];
        state[ j ] = swap;
        result[ n ] = ( byte )( data[ n ] ^ state[ ( state[ i ] + state[ j ] ) & 0xff ] );
      }

      return result;
    }
  }

  /// <summary>MD5 digests for the security handler's keys.</summary>
  public class MD5
  {
    public byte[] ComputeHash( byte[] data )
    {
      return this.ComputeHash( data, 0, data.Length );
    }

    public byte[] ComputeHash( byte[] data, int offset, int count )
    {
      using( System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create() )
      {
        return md5.ComputeHash( data, offset, count );
      }
    }
  }
}
