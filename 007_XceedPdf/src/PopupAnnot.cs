/*
 * Writes a popup annotation dictionary with type, subtype, a fixed flag value, an optional Parent
 * reference, the stored rectangle and the open state. The rectangle is written exactly as stored,
 * and Page.AddPopupAnnot supplies it already translated.
 */
using System;
using System.Drawing;
using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Boolean = Xceed.Pdf.Atoms.Boolean;
using Rectangle = Xceed.Pdf.Atoms.Rectangle;

namespace Xceed.Pdf
{
	public class PopupAnnot : Annot
	{
		public PopupAnnot()
		{
			// By default the popup has an empty rectangle at the origin and is closed.
			_parent = null;
			_rect = new RectangleF(0, 0, 0, 0);
			_opened = false;
		}
		
		public Annot Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
		public RectangleF Rect
		{
			get
			{
				return _rect;
			}
			set
			{
				_rect = value;
			}
		}
		public bool Opened
		{
			get
			{
				return _opened;
			}
			set
			{
				_opened = value;
			}
		}


		protected override void WriteBody(Xceed.Pdf.Utils.IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = DictionaryWrap.All;
			
			Dictionary.EntryCollection content = dict.Content;
			content.Add(new Name("Type"), new Name("Annot"));
			content.Add(new Name("Subtype"), new Name("Popup"));
			content.Add(new Name("F"), new Integer(28));
			if (_parent != null)
			{
				content.Add(new Name("Parent"), new Reference(_parent));
			}
			content.Add(new Name("Rect"), new Rectangle(_rect));
			content.Add(new Name("Open"), new Boolean(_opened));
		
			dict.Write(stream);
		}
		

		private Annot _parent;
		private RectangleF _rect;
		private bool _opened;
	}
}
