/*
 * Element for one whitespace character; Reader emits one for each space, tab, CR or LF it finds in
 * content.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class WhiteSpace : Element
	{
		public WhiteSpace() :this(' ')
		{
		}

		public WhiteSpace(char ch)
		{
			_type = ElementType.WhiteSpace;
			_ch = ch;
		}

		public char Char
		{
			get {return _ch; }
			set { _ch = value; }
		}

		private char _ch;
	}
}
