/*
 * Base for measured text pieces, holding width, height and ascent. Area.Draw places each brick by
 * subtracting its Ascent from the line's baseline.
 */
namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class Block
	{
		protected float _width;
		protected float _height;
		protected float _ascent;


		public Block()
		{
			_width = 0.0F;
			_height = 0.0F;
			_ascent = 0.0F;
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


		public float Ascent
		{
			get
			{
				return _ascent;
			}
			set
			{
				_ascent = value;
			}
		}
	}
}
