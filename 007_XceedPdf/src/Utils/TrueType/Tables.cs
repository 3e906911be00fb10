using System;
using System.Collections;
using System.Text;
using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	using Encoding = System.Text.Encoding;
	/// <summary>
	/// The 'maxp' table: only the glyph count is kept, the rest of the table is not needed to
	/// embed a font.
	/// </summary>
	public class MaxP
	{
		public void Load( InputStream stream )
		{
			_version = stream.ReadInt();
			_numGlyphs = stream.ReadUnsignedShort();
		}

		public int Version
		{
			get { return _version; }
		}

		public int NumGlyphs
		{
			get { return _numGlyphs; }
			set { _numGlyphs = value; }
		}

		private int _version;
		private int _numGlyphs;
	}

	/// <summary>
	/// The 'loca' table: the offset of each glyph in 'glyf', plus one past the last glyph. Short
	/// and Length come from the head table and the table size and must be set before Load.
	/// </summary>
	public class Loca
	{
		public void Load( InputStream stream )
		{
			_offsets = new int[ _length ];

			for( int i = 0; i < _length; ++i )
			{
				// Short offsets are stored divided by two.
				_offsets[ i ] = _short ? stream.ReadUnsignedShort() * 2 : ( int )stream.ReadUnsignedInt();
			}
		}

		public bool Short
		{
			get { return _short; }
			set { _short = value; }
		}

		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}

		public int[] Offsets
		{
			get { return _offsets; }
			set { _offsets = value; }
		}

		private bool _short;
		private int _length;
		private int[] _offsets = new int[ 0 ];
	}

	/// <summary>
	/// The 'name' table: Names[ id ] is the string of name id (1 family, 2 subfamily, 4 full name,
	/// 6 PostScript name), preferring the Windows Unicode English record; missing names are empty.
	/// </summary>
	public class Name
	{
		public void Load( InputStream stream )
		{
			int tableStart = stream.Position;

			stream.ReadUnsignedShort(); // format
			int count = stream.ReadUnsignedShort();
			int stringOffset = stream.ReadUnsignedShort();
			int[] ranks = new int[ _names.Length ];

			for( int i = 0; i < count; ++i )
			{
				int platformId = stream.ReadUnsignedShort();
				int encodingId = stream.ReadUnsignedShort();
				int languageId = stream.ReadUnsignedShort();
				int nameId = stream.ReadUnsignedShort();
				int length = stream.ReadUnsignedShort();
				int offset = stream.ReadUnsignedShort();

				if( nameId >= _names.Length || length == 0 )
					continue;

				int rank;
				if( platformId == 3 && ( languageId & 0x3ff ) == 0x09 )
					rank = 3;
				else if( platformId == 3 || platformId == 0 )
					rank = 2;
				else if( platformId == 1 && encodingId == 0 )
					rank = 1;
				else
					continue;

				if( rank <= ranks[ nameId ] )
					continue;

				int recordEnd = stream.Position;
				stream.Position = tableStart + stringOffset + offset;
				byte[] bytes = stream.Read( length );
				stream.Position = recordEnd;

				_names[ nameId ] = ( rank == 1 ) ? Encoding.GetEncoding( 28591 ).GetString( bytes ) : Encoding.BigEndianUnicode.GetString( bytes );
				ranks[ nameId ] = rank;
			}
		}

		public string[] Names
		{
			get { return _names; }
		}

		private readonly string[] _names = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
	}

	/// <summary>The 'OS/2' table: weights, vertical metrics, selection flags and code pages.</summary>
	public class OS2
	{
		public void Load( InputStream stream )
		{
			_version = stream.ReadUnsignedShort();
			_xAvgCharWidth = stream.ReadShort();
			_usWeightClass = stream.ReadUnsignedShort();
			_usWidthClass = stream.ReadUnsignedShort();
			_fsType = stream.ReadUnsignedShort();

			// Sub/superscript sizes and offsets, strikeout size and position.
			for( int i = 0; i < 10; ++i )
				stream.ReadShort();

			_sFamilyClass = stream.ReadShort();
			_panose = stream.Read( 10 );

			for( int i = 0; i < 4; ++i )
				_ulUnicodeRange[ i ] = stream.ReadUnsignedInt();

			_achVendId = stream.Read( 4 );
			_fsSelection = stream.ReadUnsignedShort();
			_usFirstCharIndex = stream.ReadUnsignedShort();
			_usLastCharIndex = stream.ReadUnsignedShort();
			_sTypoAscender = stream.ReadShort();
			_sTypoDescender = stream.ReadShort();
			_sTypoLineGap = stream.ReadShort();
			_usWinAscent = stream.ReadUnsignedShort();
			_usWinDescent = stream.ReadUnsignedShort();

			if( _version >= 1 )
			{
				_ulCodePageRange[ 0 ] = stream.ReadUnsignedInt();
				_ulCodePageRange[ 1 ] = stream.ReadUnsignedInt();
			}

			if( _version >= 2 )
			{
				_sxHeight = stream.ReadShort();
				_sCapHeight = stream.ReadShort();
			}
		}

		public int Version { get { return _version; } }
		public short XAvgCharWidth { get { return _xAvgCharWidth; } }
		public int USWeightClass { get { return _usWeightClass; } }
		public int USWidthClass { get { return _usWidthClass; } }
		public int FSType { get { return _fsType; } }
		public short SFamilyClass { get { return _sFamilyClass; } }
		public byte[] Panose { get { return _panose; } }
		public uint[] ULUnicodeRange { get { return _ulUnicodeRange; } }
		public byte[] AchVendID { get { return _achVendId; } }
		public int FSSelection { get { return _fsSelection; } }
		public int USFirstCharIndex { get { return _usFirstCharIndex; } }
		public int USLastCharIndex { get { return _usLastCharIndex; } }
		public short STypoAscender { get { return _sTypoAscender; } }
		public short STypoDescender { get { return _sTypoDescender; } }
		public short STypoLineGap { get { return _sTypoLineGap; } }
		public int USWinAscent { get { return _usWinAscent; } }
		public int USWinDescent { get { return _usWinDescent; } }
		public uint[] ULCodePageRange { get { return _ulCodePageRange; } }
		public short SXHeight { get { return _sxHeight; } }
		public short SCapHeight { get { return _sCapHeight; } }

		private int _version;
		private short _xAvgCharWidth;
		private int _usWeightClass;
		private int _usWidthClass;
		private int _fsType;
		private short _sFamilyClass;
		private byte[] _panose = new byte[ 10 ];
		private readonly uint[] _ulUnicodeRange = new uint[ 4 ];
		private byte[] _achVendId = new byte[ 4 ];
		private int _fsSelection;
		private int _usFirstCharIndex;
		private int _usLastCharIndex;
		private short _sTypoAscender;
		private short _sTypoDescender;
		private short _sTypoLineGap;
		private int _usWinAscent;
		private int _usWinDescent;
		private readonly uint[] _ulCodePageRange = new uint[ 2 ];
		private short _sxHeight;
		private short _sCapHeight;
	}

	/// <summary>The 'post' table header: italic angle (16.16 fixed), underline and fixed pitch.</summary>
	public class Post
	{
		public void Load( InputStream stream )
		{
			_version = stream.ReadInt();
			_italicAngle = stream.ReadInt();
			_underlinePosition = stream.ReadShort();
			_underlineThickness = stream.ReadShort();
			_isFixedPitch = stream.ReadUnsignedInt();
		}

		public int Version { get { return _version; } }
		public int ItalicAngle { get { return _italicAngle; } }
		public short UnderlinePosition { get { return _underlinePosition; } }
		public short UnderlineThickness { get { return _underlineThickness; } }
		public uint IsFixedPitch { get { return _isFixedPitch; } }

		private int _version;
		private int _italicAngle;
		private short _underlinePosition;
		private short _underlineThickness;
		private uint _isFixedPitch;
	}

	/// <summary>One 'hmtx' entry: advance width and left side bearing of a glyph, in font units.</summary>
	public class Metric
	{
		public int AdvanceWidth { get; set; }
		public short Lsb { get; set; }
	}

	public class MetricCollection : CollectionBase
	{
		public Metric this[ int index ]
		{
			get { return ( Metric )this.List[ index ]; }
		}

		public int Add( Metric metric )
		{
			return this.List.Add( metric );
		}
	}
}
