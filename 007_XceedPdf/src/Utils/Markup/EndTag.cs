/*
 * Element for a closing tag; Name is the tag name Reader read after "</".
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class EndTag : Element
	{
		public EndTag() : this(null)
		{
		}

		public EndTag(string name)
		{
			_type = ElementType.EndTag;
			_name = name;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _name;
	}
}
