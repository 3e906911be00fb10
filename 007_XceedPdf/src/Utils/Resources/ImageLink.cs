/*
 * Pairs a source string with a System.Drawing.Image, starting with an empty source and no image.
 * Equals(String) matches the source exactly and case-sensitively, and returns false when the
 * stored source is null.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for ImageLink.
	/// </summary>
	public class ImageLink {
		protected string _source;
		protected Image  _image;

		public ImageLink()
		{
			this._source = "";
			this._image  = null;
		}

		//-----
		public string Source {
			get { return(this._source); }
			set { this._source = value; }
		}
		//-----
		public Image Image {
			get { return(this._image); }
			set { this._image = value; }
		}

		//-----
		public bool Equals(String source)
		{
			if ((this._source != null) && (this._source.Equals(source)))
				return(true);
			return(false);
		}
	}
}
