/*
 * Element for one run of content text, which Reader ends at whitespace or '<'.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class Content : Element
	{
		public Content() : this(null)
		{
		}

		public Content(string text)
		{
			_type = ElementType.Content;
			_text = text;
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		private string _text;
	}
}
