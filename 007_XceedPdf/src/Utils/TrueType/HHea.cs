/*
 * Holds the fields of the hhea table, which Load reads in file order from an InputStream already
 * positioned at the start of the table. Font reads NumberOfHMetrics to clamp glyph metric indices,
 * and HMtx reads it to know how many full metric records to parse.
 */
using System;

using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	public class HHea
	{

		#region Constructors

		/// <summary>
		/// Every field starts at zero, so a table that was never loaded reports no horizontal
		/// metrics and HMtx.Load reads nothing from it.
		/// </summary>
		public HHea()
		{
			_version				= 0;
			_ascender				= 0;
			_descender				= 0;
			_lineGap				= 0;
			_advanceWidthMax		= 0;
			_minLeftSideBearing		= 0;
			_minRightSideBearing	= 0;
			_xMaxExtent				= 0;
			_caretSlopeRise			= 0;
			_caretSlopeRun			= 0;
			_res1 					= 0;
			_res2 					= 0;
			_res3 					= 0;
			_res4 					= 0;
			_res5 					= 0;
			_metricDataFormat		= 0;
			_numberOfHMetrics		= 0;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reads 36 bytes, a 4-byte version followed by sixteen 2-byte values, in the exact order
		/// they appear in the table. Reordering or dropping a line would shift every field after
		/// it, and the stream is left just past the table.
		/// </summary>
		public void Load( InputStream stream )
		{
			_version				= stream.ReadInt();
			_ascender				= stream.ReadShort();
			_descender				= stream.ReadShort();
			_lineGap				= stream.ReadShort();
			_advanceWidthMax		= stream.ReadUnsignedShort();
			_minLeftSideBearing		= stream.ReadShort();
			_minRightSideBearing	= stream.ReadShort();
			_xMaxExtent				= stream.ReadShort();
			_caretSlopeRise			= stream.ReadShort();
			_caretSlopeRun			= stream.ReadShort();
			_res1 					= stream.ReadShort();
			_res2 					= stream.ReadShort();
			_res3 					= stream.ReadShort();
			_res4 					= stream.ReadShort();
			_res5 					= stream.ReadShort();
			_metricDataFormat		= stream.ReadShort();
			_numberOfHMetrics		= stream.ReadUnsignedShort();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The raw 32-bit fixed value, so version 1.0 reads as 0x00010000.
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

		public Int16 Ascender
		{
			get
			{
				return _ascender;
			}

			set
			{
				_ascender = value;
			}
		}

		public Int16 Descender
		{
			get
			{
				return _descender;
			}

			set
			{
				_descender = value;
			}
		}

		public Int16 LineGap
		{
			get
			{
				return _lineGap;
			}

			set
			{
				_lineGap = value;
			}
		}

		public UInt16 AdvanceWidthMax
		{
			get
			{
				return _advanceWidthMax;
			}

			set
			{
				_advanceWidthMax = value;
			}
		}

		public Int16 MinLeftSideBearing
		{
			get
			{
				return _minLeftSideBearing;
			}

			set
			{
				_minLeftSideBearing = value;
			}
		}

		public Int16 MinRightSideBearing
		{
			get
			{
				return _minRightSideBearing;
			}

			set
			{
				_minRightSideBearing = value;
			}
		}

		public Int16 XMaxExtent
		{
			get
			{
				return _xMaxExtent;
			}

			set
			{
				_xMaxExtent = value;
			}
		}

		public Int16 CaretSlopeRise
		{
			get
			{
				return _caretSlopeRise;
			}

			set
			{
				_caretSlopeRise = value;
			}
		}

		public Int16 CaretSlopeRun
		{
			get
			{
				return _caretSlopeRun;
			}

			set
			{
				_caretSlopeRun = value;
			}
		}

		public Int16 Res1
		{
			get
			{
				return _res1;
			}

			set
			{
				_res1 = value;
			}
		}

		public Int16 Res2
		{
			get
			{
				return _res2;
			}

			set
			{
				_res2 = value;
			}
		}

		public Int16 Res3
		{
			get
			{
				return _res3;
			}

			set
			{
				_res3 = value;
			}
		}

		public Int16 Res4
		{
			get
			{
				return _res4;
			}

			set
			{
				_res4 = value;
			}
		}

		public Int16 Res5
		{
			get
			{
				return _res5;
			}

			set
			{
				_res5 = value;
			}
		}

		public Int16 MetricDataFormat
		{
			get
			{
				return _metricDataFormat;
			}

			set
			{
				_metricDataFormat = value;
			}
		}

		/// <summary>
		/// Count of full advance-width records in hmtx. Glyphs with higher ids reuse the width of
		/// the last record and store only a left side bearing, which is why Font clamps metric
		/// indices to this count minus one.
		/// </summary>
		public UInt16 NumberOfHMetrics
		{
			get
			{
				return _numberOfHMetrics;
			}

			set
			{
				_numberOfHMetrics = value;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// All values stay in font units; Font converts the ones it needs through head's
		/// UnitsPerEm.
		/// </summary>
		private Int32 _version;
		private Int16 _ascender;
		private Int16 _descender;
		private Int16 _lineGap;
		private UInt16 _advanceWidthMax;
		private Int16 _minLeftSideBearing;
		private Int16 _minRightSideBearing;
		private Int16 _xMaxExtent;
		private Int16 _caretSlopeRise;
		private Int16 _caretSlopeRun;
		private Int16 _res1;
		private Int16 _res2;
		private Int16 _res3;
		private Int16 _res4;
		private Int16 _res5;
		private Int16 _metricDataFormat;
		private UInt16 _numberOfHMetrics;

		#endregion
	}
}
