/*
 * Holds the page size, margins and orientation of one RTF section, in twips. Its defaults are the
 * same as the document-level layout: portrait US Letter with 1.25-inch side margins and 1-inch top
 * and bottom margins. Value copies another instance's fields into this one and does nothing for
 * null.
 */
namespace Xceed.Pdf.Utils.RTF.State
{
	public class SectionProperties
	{
		private int _pageWidth;
		private int _pageHeight;
		private int _leftMargin;
		private int _topMargin;
		private int _rightMargin;
		private int _bottomMargin;
		private bool _landscape;

		private bool _changed;

		public SectionProperties()
		{
			// 1440 twips per inch, so 12240 is 8.5 inches wide and 15840 is 11 inches tall.
			// Landscape is a separate flag and does not swap these two values.
			_pageWidth   = 12240;	// 8.5 inch
			_pageHeight  = 15840;	// 11.0 inch
			_leftMargin   = 1800;	// 1.25 inch
			_topMargin    = 1440;	// 1.00 inch
			_rightMargin  = 1800;	// 1.25 inch
			_bottomMargin = 1440;	// 1.00 inch
			_landscape    = false;	// portrait

			_changed = false;
		}

		public int PageWidth
		{
			get { return _pageWidth; }
			set { _pageWidth = value; }
		}

		public int PageHeight
		{
			get { return _pageHeight; }
			set { _pageHeight = value; }
		}

		public int LeftMargin
		{
			get { return _leftMargin; }
			set { _leftMargin = value; }
		}

		public int TopMargin
		{
			get { return _topMargin; }
			set { _topMargin = value; }
		}

		public int RightMargin
		{
			get { return _rightMargin; }
			set { _rightMargin = value; }
		}

		public int BottomMargin
		{
			get { return _bottomMargin; }
			set { _bottomMargin = value; }
		}

		public bool Landscape
		{
			get { return _landscape; }
			set { _landscape = value; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		public SectionProperties Value
		{
			get { return this ; }
			// Copies all eight fields, Changed included, into this existing object. References
			// held elsewhere therefore see the new values.
			set
			{
				if( value != null )
				{
					_pageWidth   = value.PageWidth;
					_pageHeight  = value.PageHeight;
					_leftMargin   = value.LeftMargin;
					_topMargin    = value.TopMargin;
					_rightMargin  = value.RightMargin;
					_bottomMargin = value.BottomMargin;
					_landscape    = value.Landscape;

					_changed = value.Changed;
				}
			}
		}
	}
}
