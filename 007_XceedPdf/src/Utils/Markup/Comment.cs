/*
 * Element for a markup comment; Text holds what Reader found between the opening dashes and "-->".
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class Comment : Element
	{
		public Comment() : this(null)
		{
		}

		public Comment(string text)
		{
			_type = ElementType.Comment;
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
