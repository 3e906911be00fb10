/*
 * Acts as a page-tree node that owns a PageCollection whose Owner is this node, so pages added
 * through AddPage get this node as Parent and are registered with the document. WriteBody writes
 * Type first, then copies each entry of the inherited dictionary, then writes Kids and Count.
 */
using System;
using Xceed.Pdf;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;
using Array = Xceed.Pdf.Atoms.Array;

namespace Xceed.Pdf
{
	public class Pages : Object
	{
		public Pages()
		{
			_content = new PageCollection();
			_content.Owner = this;
		}

		public PageCollection Content
		{
			get
			{
				return _content;
			}
		}

		public Page AddPage()
		{
			return AddPage(612, 792, PageRotate.Angle0);
		}
		public Page AddPage(float width, float height)
		{
			return AddPage(width, height, PageRotate.Angle0);
		}
		public Page AddPage(float width, float height, PageRotate angle)
		{
			Page page = new Page(width, height, angle);
			_content.Add(page);
			return page;
		}


		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = DictionaryWrap.All;
			Dictionary.EntryCollection content = dict.Content;

			content.Add(new Name("Type"), new Name("Pages"));
			int i = 0;
			int count = _dictionary.Content.Size;
			while (i < count)
			{
				Dictionary.Entry item = new Dictionary.Entry(_dictionary.Content[i]);
				content.Add(item);
				i++;
			}
			Array kids = new Array();
			kids.WrapBound = ArrayWrap.Line;
			i = 0;
			count = _content.Size;
			while (i < count)
			{
				kids.Content.Add(new Reference(_content[i]));
				i++;
			}
			content.Add(new Name("Kids"), kids);
			// Count is the number of direct kids only; for example, three added pages write 3.
			content.Add(new Name("Count"), new Integer(count));
			
			dict.Write(stream);
		}


		protected PageCollection _content;
	}
}
