/*
 * Pairs a list of RTF colors with one active color; the active color starts as null and is set
 * independently of whether it is in the list.
 */
namespace Xceed.Pdf.Utils.RTF.Color
{
	/// <summary>
	/// Summary description for ColorManager.
	/// </summary>
	public class ColorManager {
		private ColorCollection _colors;
		private Color           _activeColor;

		public ColorManager()
		{
			this._colors = new ColorCollection();
			this._activeColor = null;
		}

		//-----
		public ColorCollection Colors {
			get { return(this._colors); }
		}
		//-----
		public Color ActiveColor {
			get { return(this._activeColor); }
			set { this._activeColor = value; }
		}
	}
}
