using System;
using Xceed.Pdf.Utils.Encryption;

namespace Xceed.Pdf.Utils
{
  /// <summary>
  /// Keys of the PDF standard security handler, revision 2 (40-bit RC4). Encrypt fills the owner,
  /// user and master keys; UpdateKey then derives the key of each object from the master key and
  /// the object's number and generation before that object is written.
  /// </summary>
  public class Encryptor
  {
    /// <summary>Bytes of the master (file) key: 40 bits.</summary>
    public const int MasterKeyLength = 5;

    /// <summary>Bytes of an object's key: the master key plus 3 bytes of number and 2 of generation.</summary>
    public const int KeyLength = MasterKeyLength + 5;

    public byte[] MasterKey
    {
      get { return _masterKey; }
    }

    /// <summary>The key of the object being written.</summary>
    public byte[] Key
    {
      get { return _key; }
    }

    public byte[] OwnerKey
    {
      get { return _ownerKey; }
      set { _ownerKey = value; }
    }

    public byte[] UserKey
    {
      get { return _userKey; }
      set { _userKey = value; }
    }

    public MD5 MD5
    {
      get { return _md5; }
    }

    public RC4Encryptor RC4Encryptor
    {
      get { return _rc4; }
    }

    /// <summary>Derives the key of object (id, generation): MD5 of the master key, id and generation, low bytes first.</summary>
    public void UpdateKey( int id, int generation )
    {
      byte[] input = new byte[ KeyLength ];
      System.Array.Copy( _masterKey, 0, input, 0, MasterKeyLength );
      input[ MasterKeyLength ] = ( byte )id;
      input[ MasterKeyLength + 1 ] = ( byte )( id >> 8 );
      input[ MasterKeyLength + 2 ] = ( byte )( id >> 16 );
      input[ MasterKeyLength + 3 ] = ( byte )generation;
      input[ MasterKeyLength + 4 ] = ( byte )( generation >> 8 );

      System.Array.Copy( _md5.ComputeHash( input ), 0, _key, 0, KeyLength );
    }

    private readonly byte[] _masterKey = new byte[ MasterKeyLength ];
    private readonly byte[] _key = new byte[ KeyLength ];
    private byte[] _ownerKey = new byte[ 0 ];
    private byte[] _userKey = new byte[ 0 ];
    private readonly MD5 _md5 = new MD5();
    private readonly RC4Encryptor _rc4 = new RC4Encryptor();
  }
}
