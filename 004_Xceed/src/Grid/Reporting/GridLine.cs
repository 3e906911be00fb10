/*
 * Turns a ReportLine into a horizontal border element that owns a drawing Pen. The constructor
 * checks the thickness, picks a pen width and dash style, marks double lines and sets Height from
 * them. Dispose releases the pen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;

using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;

namespace Xceed.Grid.Reporting
{
	[DefaultRenderer( typeof( GridLineRenderer ) )]
	internal class GridLine : BorderElement
	{
		/// <summary>
		/// Passing false to the base constructor stores Vertical as false, so the line is
		/// horizontal.
		/// </summary>
		public GridLine( ReportLine reportLine ) : base( false )
		{
			this.Initialize( reportLine );
		}

		private void Initialize( ReportLine reportLine )
		{
			// None has no pen width, so it is rejected before the switch runs.
			if( reportLine.Thickness == ReportLineThickness.None )
				throw new ArgumentOutOfRangeException( "reportLine", reportLine.Thickness, "This value is not supported." );

			switch( reportLine.Thickness )
			{
				// Each double case sets the flag and then jumps to the single case of the same
				// weight, so one Pen is built per width.
				case ReportLineThickness.ThinDouble:
					m_double = true;
					goto case ReportLineThickness.Thin;

				case ReportLineThickness.MediumDouble:
					m_double = true;
					goto case ReportLineThickness.Medium;

				case ReportLineThickness.ThickDouble:
					m_double = true;
					goto case ReportLineThickness.Thick;

				case ReportLineThickness.Thin:
					m_pen = new Pen( reportLine.ForeColor, NarrowWidth );
					break;

				case ReportLineThickness.Medium:
					m_pen = new Pen( reportLine.ForeColor, MediumWidth );
					break;

				case ReportLineThickness.Thick:
					m_pen = new Pen( reportLine.ForeColor, ThickWidth );
					break;
			}

			if( m_pen != null )
				m_pen.DashStyle = reportLine.DashStyle;

			// The height is two strokes plus the gap plus one. For example, MediumDouble gives
			// 2*2+2+1 = 7, and Thin gives 1+1 = 2.
			if( m_double )
				this.Height = ( m_pen.Width * 2 ) + DoubleGap + 1;
			else
				this.Height = m_pen.Width + 1;
		}

		protected override void Dispose( bool disposeManagedResources )
		{
			// The pen is released only on the managed path. Nulling the field makes Pen return
			// null afterwards, and repeated calls skip the dispose.
			if( disposeManagedResources && m_pen != null )
			{
				m_pen.Dispose();
				m_pen = null;
			}

			base.Dispose( disposeManagedResources );
		}

		public Pen Pen
		{
			get
			{
				return m_pen;
			}
		}

		public bool Double
		{
			get
			{
				return m_double;
			}
		}

		private static readonly float NarrowWidth = 1;
		private static readonly float MediumWidth = 2;
		private static readonly float ThickWidth	= 3;

		internal static readonly float DoubleGap	= 2;

		private Pen m_pen;
		private bool m_double;
	}
}
