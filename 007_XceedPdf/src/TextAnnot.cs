/*
 * Writes a PDF text annotation from a color, a rectangle and an optional title, contents text,
 * modification date and popup. The properties only store values. WriteBody turns them into the
 * annotation dictionary and leaves out each optional entry that is unset.
 */
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class TextAnnot : Annot
	{
		private System.Drawing.Color _color;
		private System.Drawing.RectangleF _rect;
		private string _title;
		private string _text;
		private Date _date;
		private PopupAnnot _popup;

		public TextAnnot()
		{
			_color = System.Drawing.Color.Black;
			_rect = new System.Drawing.RectangleF(0f, 0f, 0f, 0f);
			_title = null;
			_text = null;
			_date = null;
			_popup = null;

		}

		public System.Drawing.Color Color 
		{
			get 
			{
				return _color;
			}
			set 
			{
				_color = value;
			}
		}
		public System.Drawing.RectangleF Rect 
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
		public string Title 
		{
			get 
			{
				return _title;
			}
			set 
			{
				_title = value;
			}
		}
		public string Text 
		{
			get 
			{
				return _text;
			}
			set 
			{
				_text = value;
			}
		}
		public Date Date
		{
			get 
			{
				return _date;
			}
			set
			{
				_date = value;
			}
		}
		public PopupAnnot Popup
		{
			get
			{
				return _popup;
			}
			set
			{
				_popup = value;
				if( _popup != null )
				{
					// Linking the popup back to this annotation makes the two refer to each other.
					// Setting null leaves any earlier popup's Parent as it was.
					_popup.Parent = this;
				}
			}
		}

		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = 1; 

			Dictionary.EntryCollection entries = dict.Content;

			entries.Add( new Name("Type"), new Name("Annot"));
			entries.Add( new Name("Subtype"), new Name("Text"));
			entries.Add( new Name( "F"), new Integer(28) );

			Array color = new Array();
			// Each 0–255 channel becomes a 0–1 fraction; for example, R 255 gives 1 and R 51 gives
			// 0.2. The alpha channel is not written.
			float r = ((float)_color.R/255f);
			float g = ((float)_color.G/255f);
			float b = ((float)_color.B/255f);
			color.Content.Add( new Real( r ) );
			color.Content.Add( new Real( g ) );
			color.Content.Add( new Real( b ) );
			entries.Add( new Name("C"), color );

			entries.Add( new Name( "Rect"), new Rectangle(_rect ) );
			
			// A null title or text is treated the same as an empty one, and neither produces an
			// entry.
			if( _title != null && _title.Length > 0)
			{
				entries.Add( new Name("T"), new String( _title) );
			}
			if( _text != null && _text.Length > 0)
			{
				entries.Add( new Name("Contents"), new String( _text) );
			}
			if( _date != null )
			{
				entries.Add( new Name("M"), _date );
			}
			if( _popup != null)
			{
				entries.Add( new Name("Popup"), new Reference( _popup ) );
			}
			dict.Write(stream);
		}
	}
}
