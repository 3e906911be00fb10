/*
 * Draws a picture block, loading the bitmap from Source on the first Measure or Draw if
 * InternalImage is unset. Measure fills in a zero width or height from the bitmap. Draw fits the
 * bitmap into the inner box left after removing half the border widths and the paddings, and uses
 * the default compressor whenever Compressor is null.
 */
using System.Drawing;

using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout
{
	public class Image : Block
	{
		private string              _source;
		private System.Drawing.Image _internalImage;
		
		private bool _keepRatio;

		private ImageCompressor _compressor;
		private ImageCompressor _defaultCompressor;

		private Color _transparentColor;

		/// <summary>
		/// When true, Draw renders a clone of the loaded bitmap rather than the loaded instance
		/// itself.
		/// </summary>
		private bool _duplicate;

		public Image()
		{
			_source        = null;
			_internalImage = null;
			
			_keepRatio     = false;

			_compressor        = null;
			_defaultCompressor = new JPEGImageCompressor(75);

			_transparentColor = Color.Transparent;
			
			_duplicate = false;
		}
		
		public string Source
		{
			get
			{
				return _source;
			}

			set
			{
				_source = value;
			}
		}

		public System.Drawing.Image InternalImage
		{
			get
			{
				return _internalImage;
			}

			set
			{
				_internalImage = value;
			}
		}

		public bool KeepRatio
		{
			get
			{
				return _keepRatio;
			}

			set
			{
				_keepRatio = value;
			}
		}

		public ImageCompressor Compressor
		{
			get
			{
				return _compressor;
			}

			set
			{
				_compressor = value;
			}
		}

		public Color TransparentColor
		{
			get
			{
				return _transparentColor;
			}

			set
			{
				_transparentColor = value;
			}
		}

		public bool Duplicate
		{
			get
			{
				return _duplicate;
			}

			set
			{
				_duplicate = value;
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

			// Inner box example: width 100 with every border 2 and every padding 5 shifts x by 1 +
			// 5 and gives w = 100 − 1 − 1 − 5 − 5 = 88.
			x += _borders.Left.Width / 2 + _paddings.Left;
			y += _borders.Top.Width / 2 + _paddings.Top;
			
			float w = _width  - _borders.Left.Width / 2 - _borders.Right.Width / 2   - _paddings.Left - _paddings.Right;
			float h = _height - _borders.Top.Width / 2 - _borders.Bottom.Width / 2 - _paddings.Top  - _paddings.Bottom;
			
			if (_internalImage == null)
			{
				_internalImage = System.Drawing.Image.FromFile(_source);
			}

			System.Drawing.Image usedImage = _internalImage;

			if ( _duplicate == true )
			{
			  usedImage = (System.Drawing.Image)_internalImage.Clone();	
			}
		
			if (_compressor == null)
			{
				graphics.DrawImage(usedImage, _defaultCompressor, x, y, w, h, _transparentColor);
			}
			else
			{
				graphics.DrawImage(usedImage, _compressor, x, y, w, h, _transparentColor);
			}


			// Borders are drawn after the image, at the outer origin p, so they paint over the
			// image's edges.
			DrawBorders(graphics, p.X, p.Y, _width, _height, _borders);

			graphics.RestoreClip();

			graphics.State = state;
		}

		public override void Measure(Graphics graphics)
		{
			if (_internalImage == null)
			{
				_internalImage = System.Drawing.Image.FromFile(_source);
			}

			// A fixed width of zero, or a non-fixed block with zero percentage, takes the bitmap's
			// pixel width.
			if (_widthIsFixed)
			{
				if (_width == 0)
				{
					_width = _internalImage.Width;
				}
			}
			else
			{
				if (_widthPercentage == 0)
				{
					_width = _internalImage.Width;
				}
			}

			if (_height == 0)
			{
				// With KeepRatio, a 200×100 bitmap at width 50 gets height 25. A zero-width bitmap
				// skips the ratio so the division never divides by zero.
				if ( (_keepRatio) && (_internalImage.Width != 0) )
				{
					_height = ((float)_internalImage.Height / (float)_internalImage.Width) * _width;
				}
				else
				{
					_height = _internalImage.Height;
				}
			}
		}
	}
}
