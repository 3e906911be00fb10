/*
 * Element for a "<!...>" declaration; Reader stores everything after "<!" up to the first '>' in
 * Content.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class Declaration : Element
	{
		public Declaration() : this(null)
		{
		}

		public Declaration(string content)
		{
			_type = ElementType.Declaration;
			_content = content;
		}

		public string Content
		{
			get { return _content; }
			set { _content = value; }
		}

		private string _content;
	}
}
