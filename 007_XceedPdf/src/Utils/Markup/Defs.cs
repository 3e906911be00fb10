using System;
using System.Collections;
using System.Drawing;

namespace Xceed.Pdf.Utils.Markup
{
	/// <summary>
	/// The colour names that markup attributes may give (the named web colours), case-insensitive.
	/// </summary>
	public class Defs
	{
		public static readonly Hashtable Colors = MakeColors();

		private static Hashtable MakeColors()
		{
			Hashtable colors = new Hashtable( StringComparer.OrdinalIgnoreCase );
			foreach( KnownColor known in Enum.GetValues( typeof( KnownColor ) ) )
			{
				Color color = Color.FromKnownColor( known );
				if( ! color.IsSystemColor && known != KnownColor.Transparent )
					colors[ color.Name ] = Color.FromArgb( color.R, color.G, color.B );
			}
			return colors;
		}
	}
}
