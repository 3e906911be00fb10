/*
 * Data cell that can draw its own frame, in a chosen color and border style, in place of the
 * grid's default borders. DataRowTemplate creates these cells for custom and editable cell
 * templates.
 */
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells
{
	public class CustomDataCell : DataCell
	{
		/// <summary>
		/// Copy constructor used by CreateInstance. The two frame properties are copied here
		/// because they belong to this class, not to DataCell.
		/// </summary>
		protected CustomDataCell( CustomDataCell template ) : base( template )
		{
			FrameColor = template.FrameColor;
			FrameStyle = template.FrameStyle;
		}

		public CustomDataCell( Column parentColumn )
			: base( parentColumn )
		{
		}

		public CustomDataCell( string fieldName )
			: base( fieldName )
		{
		}
		//----------------------------------------------------------------------------------				
		public Color FrameColor { get; set; }
		public ButtonBorderStyle FrameStyle { get; set; }
		//----------------------------------------------------------------------------------				 
		protected override Cell CreateInstance()
		{
			return new CustomDataCell( this );
		}

		protected override void PaintBorders( GridPaintEventArgs e )
		{
			if ( FrameStyle != ButtonBorderStyle.None )
			{
				// The frame is inset by one pixel on each side, so a 100 by 20 cell gets a 98 by
				// 18 frame starting at (1, 1).
				ControlPaint.DrawBorder( e.Graphics, new Rectangle( 1, 1, e.ClientRectangle.Width - 2, e.ClientRectangle.Height - 2 ), FrameColor, FrameStyle );
			}
			else
			{
				base.PaintBorders( e );
			}
		}
	}
}
