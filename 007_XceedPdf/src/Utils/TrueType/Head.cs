/*
 * Holds the fields of the head table, which Load reads in file order. Font uses UnitsPerEm as the
 * divisor in every unit conversion, XMin to YMax for the descriptor bounding box, and
 * IndexToLocFormat to choose between 2-byte and 4-byte loca entries.
 */
using System;

using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	public class Head
	{

		#region Constructors

		public Head()
		{
			_version			= 0;
			_fontRevision		= 0;
			_checkSumAdjustment	= 0;
			_magicNumber		= 0;
			_flags				= 0;
			_unitsPerEm			= 0;

			// The two 64-bit timestamps are kept as pairs of 32-bit words and allocated here so
			// that Load can fill them by index.
			_created			= new uint[ 2 ];
			_modified			= new uint[ 2 ];
			
			_xMin				= 0;
			_yMin				= 0;
			_xMax				= 0;
			_yMax				= 0;
			_macStyle			= 0;
			_lowestRecPPEM		= 0;
			
			_fontDirectionHint	= 0;
			_indexToLocFormat	= 0;
			_glyphDataFormat	= 0;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reads the 54-byte table in order. Each timestamp arrives high word first and is stored
		/// with the high word at index 1 and the low word at index 0. The stream must start at the
		/// table, as Font.Init sets it.
		/// </summary>
		public void Load( InputStream stream )
		{
			_version			= stream.ReadInt();
			_fontRevision		= stream.ReadInt();
			_checkSumAdjustment	= stream.ReadUnsignedInt();
			_magicNumber		= stream.ReadUnsignedInt();
			_flags				= stream.ReadUnsignedShort();
			_unitsPerEm			= stream.ReadUnsignedShort();

			_created [ 1 ]		= stream.ReadUnsignedInt();
			_created [ 0 ]		= stream.ReadUnsignedInt();
			_modified[ 1 ]		= stream.ReadUnsignedInt();
			_modified[ 0 ]		= stream.ReadUnsignedInt();

			_xMin				= stream.ReadShort();
			_yMin				= stream.ReadShort();
			_xMax				= stream.ReadShort();
			_yMax				= stream.ReadShort();
			_macStyle			= stream.ReadUnsignedShort();
			_lowestRecPPEM		= stream.ReadUnsignedShort();

			_fontDirectionHint	= stream.ReadShort();
			_indexToLocFormat	= stream.ReadShort();
			_glyphDataFormat	= stream.ReadShort();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Version and FontRevision are raw 16.16 fixed values, so 1.0 reads as 0x00010000.
		/// </summary>
		public Int32 Version
		{
			get
			{
				return _version;
			}

			set
			{
				_version = value;
			}
		}

		public Int32 FontRevision
		{
			get
			{
				return _fontRevision;
			}

			set
			{
				_fontRevision = value;
			}
		}

		public UInt32 CheckSumAdjustment
		{
			get
			{
				return _checkSumAdjustment;
			}

			set
			{
				_checkSumAdjustment = value;
			}
		}

		public UInt32 MagicNumber
		{
			get
			{
				return _magicNumber;
			}

			set
			{
				_magicNumber = value;
			}
		}

		public UInt16 Flags
		{
			get
			{
				return _flags;
			}

			set
			{
				_flags = value;
			}
		}

		/// <summary>
		/// Font units per em. Zero makes Font.ValueToPoints return 0 and skips the ascent, descent
		/// and height computation in Font.
		/// </summary>
		public UInt16 UnitsPerEm
		{
			get
			{
				return _unitsPerEm;
			}

			set
			{
				_unitsPerEm = value;
			}
		}

		public UInt32[] Created
		{
			get
			{
				return _created;
			}

			set
			{
				_created = value;
			}
		}

		public UInt32[] Modified
		{
			get
			{
				return _modified;
			}

			set
			{
				_modified = value;
			}
		}

		public Int16 XMin
		{
			get
			{
				return _xMin;
			}

			set
			{
				_xMin = value;
			}
		}

		public Int16 YMin
		{
			get
			{
				return _yMin;
			}

			set
			{
				_yMin = value;
			}
		}

		public Int16 XMax
		{
			get
			{
				return _xMax;
			}

			set
			{
				_xMax = value;
			}
		}

		public Int16 YMax
		{
			get
			{
				return _yMax;
			}

			set
			{
				_yMax = value;
			}
		}

		public UInt16 MacStyle
		{
			get
			{
				return _macStyle;
			}

			set
			{
				_macStyle = value;
			}
		}

		public UInt16 LowestRecPPEM
		{
			get
			{
				return _lowestRecPPEM;
			}

			set
			{
				_lowestRecPPEM = value;
			}
		}

		public Int16 FontDirectionHint
		{
			get
			{
				return _fontDirectionHint;
			}

			set
			{
				_fontDirectionHint = value;
			}
		}

		/// <summary>
		/// 0 means loca holds 16-bit entries that store half the byte offset; Font treats any other
		/// value as 32-bit entries.
		/// </summary>
		public Int16 IndexToLocFormat
		{
			get
			{
				return _indexToLocFormat;
			}

			set
			{
				_indexToLocFormat = value;
			}
		}

		public Int16 GlyphDataFormat
		{
			get
			{
				return _glyphDataFormat;
			}

			set
			{
				_glyphDataFormat = value;
			}
		}

		#endregion

		#region Fields

		private Int32 _version;
		private Int32 _fontRevision;
		private UInt32 _checkSumAdjustment;
		private UInt32 _magicNumber;
		private UInt16 _flags;
		private UInt16 _unitsPerEm;
		private UInt32[] _created;
		private UInt32[] _modified;
		/// <summary>
		/// The bounding box over all glyphs in font units, which Font scales and rounds into the
		/// descriptor FontBBox.
		/// </summary>
		private Int16 _xMin;
		private Int16 _yMin;
		private Int16 _xMax;
		private Int16 _yMax;
		private UInt16 _macStyle;
		private UInt16 _lowestRecPPEM;
		private Int16 _fontDirectionHint;
		private Int16 _indexToLocFormat;
		private Int16 _glyphDataFormat;

		#endregion
	}
}
