/*
 * Holds the marker settings a list applies to its items: the marker type, the text style, a custom
 * glyph code, the indent reserved for the marker and the marker's x/y offset.
 */
using System;

using Xceed.Pdf.Layout.Text;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Layout.List
{
	public class Bullets
	{
		private BulletType _type;
		private Style      _style;
		private int        _glyph;
		private float      _indent;
		private float      _offsetX;
		private float      _offsetY;

		public Bullets()
		{
			_type = BulletType.BlackCircle;

			_style   = null;
			// Read only when Type is Custom, where it is cast straight to a single character.
			_glyph   = 0;
			_indent  = 0;
			_offsetX = 0;
			_offsetY = 0;
		}

		public BulletType Type
		{
			get
			{
				return _type;
			}

			set
			{
				_type = value;
			}
		}

		public Style Style
		{
			get
			{
				return _style;
			}

			set
			{
				_style = value;
			}
		}

		public int Glyph
		{
			get
			{
				return _glyph;
			}

			set
			{
				_glyph = value;
			}
		}

		public float Indent
		{
			get
			{
				return _indent;
			}

			set
			{
				_indent = value;
			}
		}

		public float OffsetX
		{
			get
			{
				return _offsetX;
			}

			set
			{
				_offsetX = value;
			}
		}

		public float OffsetY
		{
			get
			{
				return _offsetY;
			}

			set
			{
				_offsetY = value;
			}
		}

		/// <summary>
		/// Reading returns this same object. Assigning copies all six fields from the given object,
		/// and assigning null leaves everything unchanged.
		/// </summary>
		public Bullets Value
		{
			get
			{
				return this;
			}

			set
			{
				if (value != null)
				{
					_type    = value.Type;
					_style   = value.Style;
					_glyph   = value.Glyph;
					_indent  = value.Indent;
					_offsetX = value.OffsetX;
					_offsetY = value.OffsetY;
				}
			}
		}
	}
}
