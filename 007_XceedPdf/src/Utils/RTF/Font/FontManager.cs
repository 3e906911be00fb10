/*
 * Keeps the font table for RTF reading as a FontCollection, along with an active font that starts
 * as null and a default index that stays -1 until set.
 */
namespace Xceed.Pdf.Utils.RTF.Font
{
	public class FontManager
	{
		private FontCollection _fonts;
		private Font           _activeFont;
		private int            _defaultIndex;

		public FontManager( )
		{
			_fonts        = new FontCollection( );
			_activeFont   = null;
			_defaultIndex = -1;
		}

		#region Properties

		public FontCollection Fonts {
			get { return _fonts; }
		}

		public Font ActiveFont {
			get { return _activeFont; }
			set { _activeFont = value; }
		}

		public int DefaultIndex {
			get { return _defaultIndex; }
			set { _defaultIndex = value; }
		}

		#endregion



	}
}
