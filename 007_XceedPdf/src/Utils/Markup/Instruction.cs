/*
 * Element for a processing instruction; Content is the text between "<?" and either "?>" or a bare
 * '>'.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class Instruction : Element
	{
		public Instruction() : this(null)
		{
		}

		public Instruction(string content)
		{
			_type = ElementType.Instruction;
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
