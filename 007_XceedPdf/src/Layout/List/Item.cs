/*
 * One list entry: a group of blocks stacked vertically beside a marker supplied by the owning
 * List. Measure places each child below the previous one, shifted right by the list's bullet
 * indent, and sums their heights. Draw paints the marker beside the first child and then draws
 * every child. List must be set before either call, and the list sets Index before Draw so the
 * number follows the item's position.
 */
using System;
using System.Drawing;

using Xceed.Pdf.Utils;
using Xceed.Pdf.Layout.Text;
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Layout.List
{
	using Font = System.Drawing.Font;
	public class Item : Group
	{
		private List _list;
		private int  _index;

		public Item()
		{
			_list  = null;
			_index = 0;
		}

		public List List
		{
			get
			{
				return _list;
			}

			set
			{
				_list = value;
			}
		}

		public int Index
		{
			get
			{
				return _index;
			}

			set
			{
				_index = value;
			}
		}

		public override void Draw(Graphics graphics)
		{
			GraphicsState state = graphics.State;

			PointF p = ClientToView(0, 0);

			float x = p.X;
			float y = p.Y;

			graphics.SaveClip(x, y, _width, _height);

			DrawBackground(graphics, x, y, _width, _height, _backColor);

			for (int i = 0, count = _content.Size; i < count; i++)
			{
				Block block = _content[i];

				if (i == 0)
				{
					// The marker sits at the item's left edge, level with the first block's top,
					// in the strip that Measure keeps clear through the indent.
					float bulletX = x;
					float bulletY = y + block.Top;

					// Example: the third item (index 2) with StartNumber 1 shows 3.
					int n = _index + _list.StartNumber;

					DrawBullet(graphics, _list.Bullets, bulletX, bulletY, n);
				}

				block.Draw(graphics);
			}

			DrawBorders(graphics, x, y, _width, _height, _borders);

			graphics.RestoreClip();

			graphics.State = state;
		}

		public override void Measure(Graphics graphics)
		{
			float x;
			float y = _borders.Top.Width / 2 + _paddings.Top;

			
			for (int i = 0, count = _content.Size; i < count; i++)
			{
				Block block = _content[i];
				
				x = _list.Bullets.Indent + _borders.Left.Width / 2 + _paddings.Left + block.Spacings.Left;

				y += block.Spacings.Top;

				block.Left = x;
				block.Top  = y;

				// Available width example: item width 200, indent 20, borders 2, paddings 4 and no
				// block spacings give 200 − 20 − 1 − 1 − 4 − 4 = 170, which is then scaled by
				// WidthPercentage.
				if (!block.WidthIsFixed)
				{
					float width = _width - _list.Bullets.Indent - _borders.Left.Width / 2
						- _borders.Right.Width / 2   - _paddings.Left - _paddings.Right
						- block.Spacings.Left - block.Spacings.Right;

					block.Width = (width * block.WidthPercentage / 100);
				}
				
				block.Measure(graphics);

				y += block.Height + block.Spacings.Bottom;
			}

			y += _borders.Bottom.Width / 2 + _paddings.Bottom;

			// A fixed height is kept even when the stacked content is taller.
			if (!_heightIsFixed)
			{
			  _height = y;
			}
		}

		private static void DrawBullet(Graphics graphics, Bullets bullets, float x, float y, int number)
		{
			Style style = bullets.Style;

			// Without a bullet style, the shared default text style is used.
			if (style == null)
			{
				style = Text.Text.DefaultStyle;
			}

			LocalFont localFont = style.LocalFont;
			Font      font      = style.Font;

			FontStyle fontStyle = FontStyle.Regular;

			// A LocalFont takes priority over the style's Font, both for the face and for the
			// underline and strikeout flags.
			if (localFont != null)
			{
				graphics.LocalFont = localFont;

				fontStyle = localFont.Style;
			}
			else
			{
				graphics.Font = font;
				fontStyle     = font.Style;
			}

			if ((fontStyle & FontStyle.Underline) == FontStyle.Underline)
			{
				graphics.StartUnderline();
			}

			if ((fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
			{
				graphics.StartStrikeout();
			}

			graphics.Brush = style.Brush;

			x += bullets.OffsetX;
			y += bullets.OffsetY;
			
			char[] glyph = new char[1];

			// Each symbol type sets this flag and a single glyph. The numbered types leave it
			// false and build text from the number below.
			bool isSolidBullet = false;
			string t    = "";
		
			switch ( bullets.Type )
			{
				case BulletType.BlackCircle:

				    glyph[0] = (char)0x25cf;
					isSolidBullet = true;
					break;
		
				case BulletType.WhiteCircle:

					glyph[0] = (char)0x25cb;
					isSolidBullet = true;
					break;

				case BulletType.BlackSquare:

					glyph[0] = (char)0x25a0;
					isSolidBullet = true;
					break;

				case BulletType.WhiteSquare:

					glyph[0] = (char)0x25a1;
					isSolidBullet = true;
					break;

				case BulletType.Asterisk:

					glyph[0] = '*';
					isSolidBullet = true;
					break;
		
				case BulletType.Custom:

					glyph[0]      = (char)(uint)bullets.Glyph;
					isSolidBullet = true;
					
					break;
		
				default:
		
					break;
			}
			
			if (isSolidBullet)
			{
				graphics.DrawSolidString(x, y, glyph);
			}
			else
			{
				switch ( bullets.Type )
				{
					case BulletType.Decimal:
						
						// Decimal gives, for example, "3.". The letter and Roman types append ")"
						// to the converter's output, upper-cased for the Big variants.
						t = number.ToString() + ".";
						
						break;

					case BulletType.SmallLetters:

						t = Converter.ToLetterNumber(number) + ")";
						
						break;

					case BulletType.BigLetters:

						t = Converter.ToLetterNumber(number).ToUpper() + ")";
						
						break;

					case BulletType.SmallRoman:

						t = Converter.ToRomanNumber(number) + ")";
						
						break;

					case BulletType.BigRoman:
						
						t = Converter.ToRomanNumber(number).ToUpper() + ")";
						
						break;

					default:
						
						break;
				}

	
			graphics.DrawSolidString(x, y, t);
			}
			
			// Both end calls run on every path, after either branch.
			graphics.EndUnderline();
			graphics.EndStrikeout();
		}
	}
}
