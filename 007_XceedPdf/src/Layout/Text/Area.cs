/*
 * A rectangle of laid-out text lines with its own borders, paddings and background. ResetScene
 * derives the inner Scene from the size, borders and paddings. Draw walks the lines from top to
 * bottom and their units from left to right, starting at the scene origin. It draws word bricks on
 * a shared baseline, advances the text position for separators and places images. One Helper
 * starts and ends the hyperlink, underline and strikeout runs across units, and any run still open
 * is closed at the end.
 */
using System;

using Xceed.Pdf.Layout.Text.Blocks;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.Text
{
	public class Area
	{
		private Flow _flow;

		private LineCollection _lines;

		private float _left;
		private float _top;
		private float _width;
		private float _height;

		private Scene _scene;

		private Borders _borders;
		private Paddings _paddings;

		private System.Drawing.Color _backColor;


		private float _activeHeight;


		public Area()
		{
			_flow = null;

			_lines = new LineCollection();

			_left = 0.0F;
			_top = 0.0F;
			_width = 0.0F;
			_height = 0.0F;

			_scene = new Scene();

			_borders = new Borders();
			_paddings = new Paddings();
			_backColor = System.Drawing.Color.Transparent;

			_activeHeight = 0.0F;
		}


		public Flow Flow
		{
			get
			{
				return _flow;
			}
			set
			{
				_flow = value;
			}
		}


		public LineCollection Lines
		{
			get
			{
				return _lines;
			}
		}


		public float Left
		{
			get
			{
				return _left;
			}
			set
			{
				_left = value;
			}
		}


		public float Top
		{
			get
			{
				return _top;
			}
			set
			{
				_top = value;
			}
		}


		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}


		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}


		public Scene Scene
		{
			get
			{
				return _scene;
			}
		}


		public float ActiveHeight
		{
			get
			{
				return _activeHeight;
			}
			set
			{
				_activeHeight = value;
			}
		}


		/// <summary>
		/// This goes negative once ActiveHeight exceeds the scene height; nothing here clamps it.
		/// </summary>
		public float ResidualHeight
		{
			get
			{
				return _scene.Height - _activeHeight;
			}
		}


		public Borders Borders
		{
			get
			{
				return _borders;
			}
		}


		public Paddings Paddings
		{
			get
			{
				return _paddings;
			}
		}


		public System.Drawing.Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}


		public bool Empty
		{
			get
			{
				if( _lines.Size == 0 )
					return true;
				else
					return false;
			}
		}


		/// <summary>
		/// Scene is the area inside half of each border width and the paddings. Example: width 100
		/// with 2-wide side borders and paddings of 5 gives Left 1 + 5 = 6 and Width 100 - 1 - 1 -
		/// 5 - 5 = 88. The Width and Height setters do not recompute it, so call this after
		/// changing them.
		/// </summary>
		public void ResetScene()
		{
			_scene.Left = _borders.Left.Width / 2.0F + _paddings.Left;
			_scene.Top = _borders.Top.Width / 2.0F + _paddings.Top;
			_scene.Width = _width - ( _borders.Left.Width / 2.0F ) - ( _borders.Right.Width / 2.0F ) - _paddings.Left - _paddings.Right;
			_scene.Height = _height - ( _borders.Top.Width / 2.0F ) - ( _borders.Bottom.Width / 2.0F ) - _paddings.Top - _paddings.Bottom;
		}


		public void Draw( Graphics graphics )
		{
			Xceed.Pdf.Utils.GraphicsState state = graphics.State;


			graphics.SaveClip( _left, _top, _width, _height );

			Block.DrawBackground( graphics, _left, _top, _width, _height, _backColor );


			if( _lines != null )
			{
				// One helper serves the whole draw, so the hyperlink, underline and strikeout
				// state carries from one unit and line to the next until the checks after the loop
				// close whatever is still open.
				Utils.Helper helper = new Utils.Helper();


				float left = _left + _scene.Left;
				float top = _top + _scene.Top;

				for( int i = 0, n = _lines.Size; i < n; i++ )
				{
					Line line = _lines[ i ];
					UnitCollection units = line.Units;


					// top + ascent is the line's baseline; bricks and separators subtract their
					// own ascent from it, so pieces of different heights share that baseline.
					float ascent = line.Ascent;

					left += line.Indent;

					for( int j = 0, m = units.Size; j < m; j++ )
					{
						Unit unit = units[ j ];

						switch( unit.Type )
						{
							case UnitType.Word:
								{
									Word word = ( Word )unit;

									BrickCollection bricks = word.Bricks;
									Brick brick = null;

									float brickLeft = left;
									float brickTop = top + ascent;
									for( int k = 0, l = bricks.Size; k < l; k++ )
									{
										brick = bricks[ k ];

										helper.Update( graphics, brick.Style, brick.Hyperlink );

										graphics.DrawSolidString( brickLeft, brickTop - brick.Ascent, brick.Text.Buffer, brick.Text.Size );

										brickLeft += brick.Width;
									}

									// A word with no bricks skips the extra-width handling, but
									// its width is still added to left after the switch.
									if( brick == null )
										break;


									float extraWidth = word.ExtraWidth;
									if( extraWidth <= 0.0F )
										break;


									// Moves the text position to the end of the last brick and
									// shifts it by the extra width. That gap is marked as link
									// area only for units before ActiveCount.
									brickTop -= brick.Ascent;

									graphics.TextPosition( brickLeft, brickTop );
									graphics.ShiftTextPosition( extraWidth, 0.0F );

									if( helper.HyperlinkStarted && ( j < line.ActiveCount ) )
										graphics.HyperlinkArea( brickLeft, brickTop, extraWidth, brick.Height );
								}
								break;


							case UnitType.Separator:
								{
									Separator separator = ( Separator )unit;

									// Separators at ActiveCount or later still advance the
									// position, but they end any underline and strikeout first and
									// get no link area.
									if( j < line.ActiveCount )
									{
										helper.Update( graphics, separator.Style, separator.Hyperlink );
									}
									else
									{
										helper.Update( graphics, separator.Style, separator.Hyperlink );
										helper.EndUnderline( graphics );
										helper.EndStrikeout( graphics );
									}

									float x = left;
									float y = top + ascent - separator.Ascent;
									float width = separator.Width;
									float height = separator.Height;
									float extraWidth = separator.ExtraWidth;

									graphics.TextPosition( x, y );
									graphics.ShiftTextPosition( width + extraWidth, 0.0F );

									if( helper.HyperlinkStarted && ( j < line.ActiveCount ) )
										graphics.HyperlinkArea( x, y, width + extraWidth, height );
								}
								break;


							case UnitType.Image:
								{
									Blocks.Image image = ( Blocks.Image )unit;

									helper.Update( graphics, null, image.Hyperlink );
									
									float x = left;
									float y = top + image.Ascent;
									float width = image.Width;
									float height = image.Height;

									// A null Compressor selects the DrawImage overload that takes
									// none.
									if( image.Compressor == null )
										graphics.DrawImage( image.InternalImage, x, y, width, height );
									else
										graphics.DrawImage( image.InternalImage, image.Compressor, x, y, width, height );

									
									// Unlike words and separators, images get link area whatever
									// their position relative to ActiveCount.
									if( helper.HyperlinkStarted )
										graphics.HyperlinkArea( x, y, width, height );
								}
								break;


							default:
								break;
						}

						left += ( unit.Width + unit.ExtraWidth );
					}

					left = _left + _scene.Left;
					top += line.Height;
					
					// The flow's Interval is added between lines but not after the last one, so
					// _flow must be set whenever there is more than one line.
					if( i < n - 1 )
						top += _flow.Interval;
				}

				// Runs still open after the last unit are closed once here.
				if( helper.HyperlinkStarted )
					graphics.EndHyperlink();

				if( helper.UnderlineStarted )
					graphics.EndUnderline();

				if( helper.StrikeoutStarted )
					graphics.EndStrikeout();
			}


			Block.DrawBorders( graphics, _left, _top, _width, _height, _borders );

			graphics.RestoreClip();

			graphics.State = state;
		}
	}
}
