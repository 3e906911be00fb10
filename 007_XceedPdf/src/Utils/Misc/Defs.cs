namespace Xceed.Pdf.Utils.Misc
{
	/// <summary>
	/// Lookup tables of the number converters: hex digits, the two decimal digits of 0..99 and
	/// the Roman numeral parts.
	/// </summary>
	public class Defs
	{
		// The byte order of chars for the text buffers (StringBuffer names it through Misc;
		// the readers and writers under Utils through the Utils.Defs namespace).
		public enum ByteOrder
		{
			HighFirst,
			LowFirst,
			HighOnly,
			LowOnly
		}

		public static readonly char[] HexDigits = "0123456789ABCDEF".ToCharArray();

		// Units[n] and Tenths[n] are the last and the first decimal digit of n, 0 <= n < 100.
		public static readonly char[] Units = MakeDigits( false );
		public static readonly char[] Tenths = MakeDigits( true );

		public static readonly string[] RomanThousands = { "", "M", "MM", "MMM", "MMMM", "MMMMM" };
		public static readonly string[] RomanHundreds = { "", "C", "CC", "CCC", "CD", "D", "DC", "DCC", "DCCC", "CM" };
		public static readonly string[] RomanTens = { "", "X", "XX", "XXX", "XL", "L", "LX", "LXX", "LXXX", "XC" };
		public static readonly string[] RomanUnits = { "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX" };

		private static char[] MakeDigits( bool tenths )
		{
			char[] digits = new char[ 100 ];
			for( int i = 0; i < 100; i++ )
				digits[ i ] = ( char )( '0' + ( tenths ? i / 10 : i % 10 ) );
			return digits;
		}
	}
}
