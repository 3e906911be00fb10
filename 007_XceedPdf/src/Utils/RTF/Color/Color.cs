/*
 * Holds one mutable red, green and blue triple of bytes, each 0 to 255, starting as black (0, 0,
 * 0); nothing here checks or converts the values.
 */
namespace Xceed.Pdf.Utils.RTF.Color
{
	/// <summary>
	/// Summary description for Color.
	/// </summary>
	public class Color  {
		private byte _red;
		private byte _green;
		private byte _blue;

		public Color()
		{
			this._red   = 0;
			this._green = 0;
			this._blue  = 0;
		}

		public byte Red {
			get { return(this._red); }
			set { this._red = value; }
		}

		public byte Green {
			get { return(this._green); }
			set { this._green = value; }
		}

		public byte Blue {
			get { return(this._blue); }
			set { this._blue = value; }
		}
	}
}
