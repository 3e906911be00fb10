/*
 * Reads typed values from the attributes of a start tag; each overload takes a default that it
 * returns when the attribute is missing or has a null value. Lookup goes through HashItem, so
 * names match case-insensitively, but only after UpdateHash, which Reader calls when it reaches
 * the closing '>'.
 */
using System;
using System.Globalization;
using System.Drawing;

using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Utils.Markup
{
	public class Utils
	{
		/// <summary>
		/// Uses a fixed en-US format with '.' as the decimal separator and no user overrides, so
		/// "2.5" parses the same under any machine culture.
		/// </summary>
		static Utils()
		{
			_nfi = new CultureInfo("en-US", false).NumberFormat;
			_nfi.NumberDecimalSeparator = ".";
		}

		public static string GetAttribute(StartTag tag, string name, string defaultValue)
		{
			string value = null;

			Attribute attribute = tag.Attributes.HashItem(name);
			if (attribute != null)
				value = attribute.Value;

			if (value != null)
				return value;
			else
				return defaultValue;
		}

		/// <summary>
		/// Parsed by Convert.ToInt32, which throws on text that is not an integer.
		/// </summary>
		public static int GetAttribute(StartTag tag, string name, int defaultValue)
		{
			string value = null;

			Attribute attribute = tag.Attributes.HashItem(name);
			if (attribute != null)
				value = attribute.Value;

			if (value != null)
				return Convert.ToInt32(value);
			else
				return defaultValue;
		}

		public static float GetAttribute(StartTag tag, string name, float defaultValue)
		{
			string value = null;

			Attribute attribute = tag.Attributes.HashItem(name);
			if (attribute != null)
				value = attribute.Value;

			if (value != null)
				return (float) Convert.ToDouble(value, _nfi);
			else
				return defaultValue;
		}

		/// <summary>
		/// A trailing '%' sets percentage and returns 0: "50%" gives 0 with percentage 50, and
		/// "12.5" gives 12.5 with percentage 0. A missing attribute leaves percentage unchanged.
		/// </summary>
		public static float GetAttribute(StartTag tag, string name, float defaultValue, ref float percentage)
		{
			string value = null;

			Attribute attribute = tag.Attributes.HashItem(name);
			if (attribute != null)
				value = attribute.Value;

			if (value != null)
			{
				if (value.Trim().EndsWith("%"))
				{
					value = value.Substring(0, value.Length -1);
					percentage = (float)Convert.ToDouble(value, _nfi);
					return 0;
				}
				else
				{
					percentage = 0;
					return (float)Convert.ToDouble(value, _nfi);
				}
			}
			else
				return defaultValue;
		}

		public static bool GetAttribute(StartTag tag, string name, bool defaultValue)
		{
			string value = null;

			Attribute attribute = tag.Attributes.HashItem(name);
			if (attribute != null)
				value = attribute.Value;

			if (value != null)
				return Convert.ToBoolean(value);
			else
				return defaultValue;
		}

		/// <summary>
		/// Only the exact form "#rrggbb" is read as hex, so "#FF8000" gives red 255, green 128,
		/// blue 0; other text is looked up in Defs.Colors, and the default is returned when it is
		/// not there.
		/// </summary>
		public static Color GetAttribute(StartTag tag, string name, Color defaultValue)
		{
			string value = null;

			Attribute attribute = tag.Attributes.HashItem(name);
			if (attribute != null)
				value = attribute.Value;

			if (value == null)
				return defaultValue;

			if (value.StartsWith("#") && value.Length == 7)
			{
				int r = Convert.ToInt32(value.Substring(1, 2), 16);
				int g = Convert.ToInt32(value.Substring(3, 2), 16);
				int b = Convert.ToInt32(value.Substring(5, 2), 16);
				return Color.FromArgb(r, g, b);
			}

			if (Defs.Colors.Contains(value))
				return (Color) Defs.Colors[value];

			return defaultValue;
		}

		private static NumberFormatInfo _nfi;
	}
}
