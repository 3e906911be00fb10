/*
 * Element for an opening tag: its name, its attributes in reading order, and Closed, which Reader
 * sets when a '/' appears before '>'.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class StartTag : Element
	{
		public StartTag() : this(null)
		{
		}

		public StartTag(string name)
		{
			_type = ElementType.StartTag;
			_name = name;
			_attributes = new AttributeCollection();
			_closed = false;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public AttributeCollection Attributes
		{
			get { return _attributes; }
		}

		public bool Closed
		{
			get { return _closed; }
			set { _closed = value; }
		}

		private string _name;
		private AttributeCollection _attributes;
		private bool _closed;
	}
}
