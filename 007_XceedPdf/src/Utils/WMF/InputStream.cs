namespace Xceed.Pdf.Utils.WMF
{
	/// <summary>
	/// Reads the little-endian words of a Windows metafile from a byte buffer. Reads past the end
	/// give 0 and leave the position where it was.
	/// </summary>
	public class InputStream
	{
		private byte[] _buffer;
		private int _position;

		public InputStream()
		{
			_buffer = new byte[ 0 ];
			_position = 0;
		}

		public byte[] Buffer
		{
			get { return _buffer; }
			set { _buffer = value != null ? value : new byte[ 0 ]; }
		}

		public int Position
		{
			get { return _position; }
			set { _position = value; }
		}

		public int Length
		{
			get { return _buffer.Length; }
		}

		public byte ReadByte()
		{
			if( _position + 1 > _buffer.Length )
				return 0;

			return _buffer[ _position++ ];
		}

		public short ReadShort()
		{
			if( _position + 2 > _buffer.Length )
				return 0;

			int low = _buffer[ _position++ ];
			int high = _buffer[ _position++ ];
			return ( short )( low | ( high << 8 ) );
		}

		public ushort ReadUnsignedShort()
		{
			return ( ushort ) ReadShort();
		}

		public int ReadInt()
		{
			if( _position + 4 > _buffer.Length )
				return 0;

			int value = _buffer[ _position ] | ( _buffer[ _position + 1 ] << 8 ) | ( _buffer[ _position + 2 ] << 16 ) | ( _buffer[ _position + 3 ] << 24 );
			_position += 4;
			return value;
		}

		public uint ReadUnsignedInt()
		{
			return ( uint ) ReadInt();
		}

		/// <summary>A COLORREF: red, green, blue and a reserved byte.</summary>
		public System.Drawing.Color ReadColor()
		{
			if( _position + 4 > _buffer.Length )
				return System.Drawing.Color.Black;

			System.Drawing.Color color = System.Drawing.Color.FromArgb( _buffer[ _position ], _buffer[ _position + 1 ], _buffer[ _position + 2 ] );
			_position += 4;
			return color;
		}
	}
}
