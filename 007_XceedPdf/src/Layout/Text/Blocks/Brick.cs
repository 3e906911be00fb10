/*
 * A run of text with one style and one hyperlink, stored among a Word's bricks. Area.Draw draws
 * the first Size characters of Text at the brick's position and then advances by its Width.
 */
using Xceed.Pdf.Utils.Text;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class Brick : Block
	{
		private StringBuffer _text;
		private Style _style;
		private Hyperlink _hyperlink;


		public Brick()
		{
			_text = new StringBuffer();
			_style = null;
			_hyperlink = null;
		}


		public StringBuffer Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}


		public Style Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}


		public Hyperlink Hyperlink
		{
			get
			{
				return _hyperlink;
			}
			set
			{
				_hyperlink = value;
			}
		}
	}
}
