/*
 * Parses the hmtx table into advance-width and left-side-bearing pairs, followed by the bearings
 * of the remaining glyphs. The counts come from the HHea and MaxP objects, which the caller must
 * assign before Load.
 */
using System;

using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	public class HMtx
	{

		#region Constructors

		public HMtx()
		{
			_hHea		= null;
			_maxP		= null;

			_metrics	= null;
			_lsbs		= null;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Does nothing unless HHea and MaxP are set or when NumberOfHMetrics is zero, and then
		/// Metrics stays null. Otherwise it reads that many 4-byte records and then NumGlyphs minus
		/// that count of 2-byte bearings; for example, 300 glyphs with 250 metrics give 50
		/// bearings.
		/// </summary>
		public void Load( InputStream stream )
		{
			if( ( _hHea == null )
				|| ( _maxP == null ) )
			{
				return;
			}

			int m, b;

			m = _hHea.NumberOfHMetrics;
			b = _maxP.NumGlyphs - m;

			if( m == 0 )
				return;

			_metrics = new MetricCollection();

			int i = 0;

			for( ; i < m; ++i )
			{
				Metric metric = new Metric();

				metric.AdvanceWidth = stream.ReadUnsignedShort();
				metric.Lsb = stream.ReadShort();

				_metrics.Add( metric );
			}

			if( b > 0 )
			{
				_lsbs = new short[ b ];

				for( i = 0; i < b; ++i )
				{
					_lsbs[ i ] = stream.ReadShort();
				}
			}
		}

		#endregion

		#region Properties

		public HHea HHea
		{
			get
			{
				return _hHea;
			}

			set
			{
				_hHea = value;
			}
		}

		public MaxP MaxP
		{
			get
			{
				return _maxP;
			}

			set
			{
				_maxP = value;
			}
		}

		public MetricCollection Metrics
		{
			get
			{
				return _metrics;
			}

			set
			{
				_metrics = value;
			}
		}

		public Int16[] Lsbs
		{
			get
			{
				return _lsbs;
			}

			set
			{
				_lsbs = value;
			}
		}

		#endregion

		#region Fields

		private HHea _hHea;
		private MaxP _maxP;
		private MetricCollection _metrics;
		private Int16[] _lsbs;

		#endregion
	}
}
