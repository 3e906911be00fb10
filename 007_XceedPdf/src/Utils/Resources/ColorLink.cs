/*
 * Pairs a string name with a System.Drawing.Color; the default is an empty name with
 * Color.Transparent. Equals(string) is an overload, not an override. It compares names exactly and
 * case-sensitively, and returns false when the stored name is null.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
	/// <summary>
	/// Summary description for ColorLink.
	/// </summary>
	public class ColorLink {
		private string _name;
		private Color  _color;

		public ColorLink() : this("", Color.Transparent) {}
		public ColorLink(string name, Color color)
		{
			this._name  = name;
			this._color = color;
		}

		//-----
		public string Name {
			get { return(this._name); }
			set { this._name = value; }
		}
		//-----
		public Color Color {
			get { return(this._color); }
			set { this._color = value; }
		}

		//-----
		public bool Equals(string name)
		{
			if ((this._name != null) && (this._name.Equals(name)))
				return(true);
			return(false);
		}
	}
}
