/*
 * Holds document-wide RTF page layout and the default tab width, all in twips. The defaults
 * describe a portrait US Letter page. Value copies every field, Changed included, from another
 * instance into this one, and leaves this object untouched when the source is null.
 */
namespace Xceed.Pdf.Utils.RTF.State
{
	public class DocumentProperties
	{
		private int _tabWidth;

		private int _paperWidth;
		private int _paperHeight;
		private int _leftMargin;
		private int _topMargin;
		private int _rightMargin;
		private int _bottomMargin;
		private bool _landscape;

		private bool _changed;

		public DocumentProperties()
		{
			// 720 twips is half an inch, at 1440 twips per inch.
			_tabWidth = 720;

			// Twips: 12240 / 1440 = 8.5 and 15840 / 1440 = 11, which match the inline inch notes.
			// Margins follow the same rule: 1800 / 1440 = 1.25.
			_paperWidth   = 12240;	// 8.5 inch
			_paperHeight  = 15840;	// 11.0 inch
			_leftMargin   = 1800;	// 1.25 inch
			_topMargin    = 1440;	// 1.00 inch
			_rightMargin  = 1800;	// 1.25 inch
			_bottomMargin = 1440;	// 1.00 inch
			_landscape    = false;

			_changed = false;
		}

		public int TabWidth
		{
			get { return _tabWidth; }
			set { _tabWidth = value; }
		}

		public int PaperWidth
		{
			get { return _paperWidth; }
			set { _paperWidth = value; }
		}

		public int PaperHeight
		{
			get { return _paperHeight; }
			set { _paperHeight = value; }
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

		/// <summary>
		/// The getter returns this same object. The setter overwrites all nine fields in place, so
		/// existing references to this instance see the copied values.
		/// </summary>
		public DocumentProperties Value
		{
			get { return this ; }
			set
			{
				if( value != null )
				{
					_tabWidth = value.TabWidth;

					_paperWidth   = value.PaperWidth;
					_paperHeight  = value.PaperHeight;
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
