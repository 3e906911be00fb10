/*
 * Reads one TrueType cmap format 4 subtable from an InputStream and keeps its header fields and
 * arrays as public properties. The constructor leaves every array null. Load reads the header,
 * sizes the four per-segment arrays from the segment count, and then reads those arrays and the
 * glyph id array in the order they are stored. Load does not touch EncodingId, which is set only
 * through its property.
 */
using System;
using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	public class CMapFormat4
	{
		private ushort _encodingId;
		private ushort _format;
		private ushort _length;
		private ushort _version;
		private ushort _segCountX2;
		private ushort _searchRange;
		private ushort _entrySelector;
		private ushort _rangeShift;
		private ushort[] _endCount;
		private ushort[] _startCount;
		private short[] _idDelta;
		private ushort[] _idRangeOffs;
		private ushort[] _glyphIdArray;
		public ushort EncodingId
		{
			get
			{
				return this._encodingId;
			}
			set
			{
				this._encodingId = value;
			}
		}
		public ushort Format
		{
			get
			{
				return this._format;
			}
			set
			{
				this._format = value;
			}
		}
		public ushort Length
		{
			get
			{
				return this._length;
			}
			set
			{
				this._length = value;
			}
		}
		public ushort Version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}
		public ushort SegCountX2
		{
			get
			{
				return this._segCountX2;
			}
			set
			{
				this._segCountX2 = value;
			}
		}
		public ushort SearchRange
		{
			get
			{
				return this._searchRange;
			}
			set
			{
				this._searchRange = value;
			}
		}
		public ushort EntrySelector
		{
			get
			{
				return this._entrySelector;
			}
			set
			{
				this._entrySelector = value;
			}
		}
		public ushort RangeShift
		{
			get
			{
				return this._rangeShift;
			}
			set
			{
				this._rangeShift = value;
			}
		}
		public ushort[] EndCount
		{
			get
			{
				return this._endCount;
			}
			set
			{
				this._endCount = value;
			}
		}
		public ushort[] StartCount
		{
			get
			{
				return this._startCount;
			}
			set
			{
				this._startCount = value;
			}
		}
		public short[] IdDelta
		{
			get
			{
				return this._idDelta;
			}
			set
			{
				this._idDelta = value;
			}
		}
		public ushort[] IdRangeOffs
		{
			get
			{
				return this._idRangeOffs;
			}
			set
			{
				this._idRangeOffs = value;
			}
		}
		public ushort[] GlyphIdArray
		{
			get
			{
				return this._glyphIdArray;
			}
			set
			{
				this._glyphIdArray = value;
			}
		}
		public CMapFormat4()
		{
			this._encodingId = 0;
			this._format = 0;
			this._length = 0;
			this._version = 0;
			this._segCountX2 = 0;
			this._searchRange = 0;
			this._entrySelector = 0;
			this._rangeShift = 0;
			this._endCount = null;
			this._startCount = null;
			this._idDelta = null;
			this._idRangeOffs = null;
			this._glyphIdArray = null;
		}
		/// <summary>
		/// The stream must be positioned at the format field. Every value is consumed in sequence,
		/// so the reading order must match the subtable layout exactly.
		/// </summary>
		public void Load(InputStream stream)
		{
			this._format = stream.ReadUnsignedShort();
			this._length = stream.ReadUnsignedShort();
			this._version = stream.ReadUnsignedShort();
			this._segCountX2 = stream.ReadUnsignedShort();
			this._searchRange = stream.ReadUnsignedShort();
			this._entrySelector = stream.ReadUnsignedShort();
			this._rangeShift = stream.ReadUnsignedShort();
			// The header stores twice the segment count, so a stored 16 gives 8 segments.
			int segCount = (int)(this._segCountX2 / 2);
			// Whatever part of the length the header and the four segment arrays do not use is
			// taken as glyph ids. That is 16 bytes of header and pad plus 8 bytes per segment: for
			// length 100 and 8 segments, (100 - 80) / 2 gives 10 glyph ids.
			int glyphCount = ((int)this._length - (16 + 8 * segCount)) / 2;
			this._endCount = new ushort[segCount];
			this._startCount = new ushort[segCount];
			this._idDelta = new short[segCount];
			this._idRangeOffs = new ushort[segCount];
			// A zero or negative count leaves _glyphIdArray as it was (null after construction),
			// and the read loop below does nothing.
			if (glyphCount > 0)
			{
				this._glyphIdArray = new ushort[glyphCount];
			}
			for (int i = 0; i < segCount; i++)
			{
				this._endCount[i] = stream.ReadUnsignedShort();
			}
			// Skips the two-byte reserved pad between the end and start arrays; without this skip,
			// every start code would be read from a misaligned position.
			stream.Position += 2;
			for (int i = 0; i < segCount; i++)
			{
				this._startCount[i] = stream.ReadUnsignedShort();
			}
			for (int i = 0; i < segCount; i++)
			{
				// Deltas are read as signed values, unlike the neighbouring arrays.
				this._idDelta[i] = stream.ReadShort();
			}
			for (int i = 0; i < segCount; i++)
			{
				this._idRangeOffs[i] = stream.ReadUnsignedShort();
			}
			for (int i = 0; i < glyphCount; i++)
			{
				this._glyphIdArray[i] = stream.ReadUnsignedShort();
			}
		}
	}
}
