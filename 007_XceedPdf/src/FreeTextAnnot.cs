/*
 * Holds the settings for a free-text annotation, and WriteBody writes them as one PDF dictionary.
 * The dictionary has type, subtype, flags, background colour, rectangle, border, a default
 * appearance string, and an optional title, contents and modification date. Colour channels are
 * scaled from 0–255 bytes to 0–1 reals, and alpha is ignored.
 */
using System;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

using Color	=	System.Drawing.Color;
using Array	=	Xceed.Pdf.Atoms.Array;

namespace Xceed.Pdf
{
	public class FreeTextAnnot:Annot
	{
		private Color _backColor;
		private Color _textColor;
		private float _textSize;

		private System.Drawing.RectangleF _rect;
		private float				_borderWidth;
		private string				_title;
		private string				_text;
		private Date				_date;

		//---------------------------------------------
		public FreeTextAnnot()
		{
			// Defaults are a white background, black 10-point text, an empty rectangle and a
			// 1-unit border; null title, text and date leave those entries out.
			_backColor		=	Color.White;
			_textColor		=	Color.Black;
			_textSize		=	10f;
			_rect			=	new System.Drawing.RectangleF( 0, 0, 0, 0 );
			_borderWidth	=	1f;
			_title			=	null;
			_text			=	null;
			_date			=	null;
		}

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor	=	value; }
		}

		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor	=	value; }
		}

		public float TextSize
		{
			get { return _textSize; }
			set { _textSize		=	value; }
		}

		public System.Drawing.RectangleF Rect
		{
			get { return _rect; }
			set { _rect = value; }
		}

		public float BorderWidth
		{
			get { return _borderWidth; }
			set { _borderWidth = value; }
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public Date Date
		{
			get { return _date; }
			set { _date = value; }
		}

		protected override void WriteBody( IOutputStream stream )
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = 1;
			Dictionary.EntryCollection entries = dict.Content;

			entries.Add( new Name( "Type" ), new Name( "Annot" ) );
			entries.Add( new Name( "Subtype" ), new Name( "FreeText" ) );
			// Make it printable
			entries.Add( new Name( "F" ), new Xceed.Pdf.Atoms.Integer( 28 ) );

			Array arrayColor = new Array();
			float tmp;
			// Each channel is divided by 255, e.g. 255 gives 1 and 0 gives 0.
			tmp = (float)_backColor.R/255f;
			arrayColor.Content.Add(new Real(tmp));
			tmp = (float)_backColor.G/255f;
			arrayColor.Content.Add(new Real(tmp));
			tmp = (float)_backColor.B/255f;
			arrayColor.Content.Add(new Real(tmp));

			entries.Add(new Name("C"), arrayColor);
			entries.Add( new Name( "Rect" ), new Rectangle( _rect ) );
			
			// A PDF border array holds the horizontal corner radius, the vertical corner radius
			// and the width, so the corners here are square.
			Array border = new Array();
			border.Content.Add( new Real( 0f ) );
			border.Content.Add( new Real( 0f ) );
			border.Content.Add( new Real( _borderWidth ) );
			entries.Add( new Name( "Border" ), border );

			tmp = (float)_textColor.R/255f;
			// Builds the default appearance string: the fill colour, then the font and size. Black
			// text at size 10 gives "0 0 0 rg /Helv 10 Tf".
			string str =  tmp.ToString( System.Globalization.CultureInfo.InvariantCulture );
			tmp = (float)_textColor.G/255f;
			str += " " + tmp.ToString( System.Globalization.CultureInfo.InvariantCulture );
			tmp = (float)_textColor.B/255f;
			str += " " + tmp.ToString( System.Globalization.CultureInfo.InvariantCulture );
			// InvariantCulture keeps "." as the decimal separator, e.g. "0.5" rather than "0,5",
			// which PDF content needs.
			str += " rg /Helv " + _textSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) + " Tf";

			entries.Add(new Name("DA"), new Xceed.Pdf.Atoms.String( str ));
			
			// A null or empty title or text writes no entry.
			if( _title != null && _title.Length > 0 )
			{
				 entries.Add(new Name("T"), new Xceed.Pdf.Atoms.String( _title ));
			}

			if( _text != null && _text.Length > 0 )
			{
				entries.Add(new Name("Contents"), new Xceed.Pdf.Atoms.String( _text ));
			}

			if( _date != null )
			{
				entries.Add( new Name( "M" ), _date );
			}
			// Writes the dictionary built above to the stream.
			dict.Write( stream );
		}
	}
}
