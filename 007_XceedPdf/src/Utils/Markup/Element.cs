/*
 * Base of all markup elements; each subclass sets Type in its own constructor.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class Element
	{
		public Element()
		{
			_type = ElementType.Default;
		}

		public ElementType Type
		{
			get { return _type; }
		}

		protected ElementType _type;
	}
}
