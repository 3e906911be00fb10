using System;
using System.IO;

namespace Xceed.Utils.Streams
{
  /// <summary>A running checksum over bytes: takes the checksum so far and returns it updated.</summary>
  public abstract class ChecksumAlgorithm
  {
    public abstract int Update( int checksum, byte[] buffer, int offset, int count );
  }

  /// <summary>The Adler-32 checksum (RFC 1950): two sums modulo 65521, the second in the high word.</summary>
  public class Adler32ChecksumAlgorithm : ChecksumAlgorithm
  {
    private const uint Base = 65521;

    public override int Update( int checksum, byte[] buffer, int offset, int count )
    {
      uint a = (uint) checksum & 0xFFFF;
      uint b = ( (uint) checksum >> 16 ) & 0xFFFF;

      for( int i = offset; i < offset + count; i++ )
      {
        a = ( a + buffer[ i ] ) % Base;
        b = ( b + a ) % Base;
      }

      return (int) ( ( b << 16 ) | a );
    }
  }

  /// <summary>
  /// A write-only stream that keeps nothing of what is written to it but its checksum. Setting
  /// Checksum starts a new sum from that value.
  /// </summary>
  public class ChecksumStream : Stream
  {
    private readonly ChecksumAlgorithm m_algorithm;
    private long m_length;

    public ChecksumStream( ChecksumAlgorithm algorithm )
    {
      if( algorithm == null )
        throw new ArgumentNullException( "algorithm" );

      m_algorithm = algorithm;
    }

    public int Checksum { get; set; }

    public override bool CanRead { get { return false; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { return m_length; } }

    public override long Position
    {
      get { return m_length; }
      set { throw new NotSupportedException(); }
    }

    public override void Write( byte[] buffer, int offset, int count )
    {
      this.Checksum = m_algorithm.Update( this.Checksum, buffer, offset, count );
      m_length += count;
    }

    public override void Flush()
    {
    }

    public override int Read( byte[] buffer, int offset, int count )
    {
      throw new NotSupportedException();
    }

    public override long Seek( long offset, SeekOrigin origin )
    {
      throw new NotSupportedException();
    }

    public override void SetLength( long value )
    {
      throw new NotSupportedException();
    }
  }
}
