/*
 * Holds a fixed table that pairs each character of the Windows-1252 (WinAnsi) set with its glyph
 * name from the Adobe Glyph List. Entries run in WinAnsi code order: first the printable ASCII
 * characters 0x20 to 0x7E, then the characters that Windows-1252 places at 0x80 to 0x9F, then
 * U+00A0 to U+00FF. Each entry is an AGLItem built once, when the static array is initialised.
 * Callers read that array directly, and nothing in this class searches it or adds to it.
 */
namespace Xceed.Pdf.Utils.TrueType
{
	/// <summary>
	/// Glyph names of the Adobe Glyph List for the characters of the standard Latin (WinAnsi)
	/// set, by Unicode character; the subsetter names other glyphs after their glyph id.
	/// </summary>
	public class UnicodeDefs
	{
		/// <summary>
		/// One character and its glyph name. Both fields are readonly and set only by the
		/// constructor, so an item cannot change once it is built.
		/// </summary>
		public class AGLItem
		{
			/// <summary>
			/// The character is held as one UTF-16 code unit, so only characters of the Basic
			/// Multilingual Plane can be listed. In this table the highest code is U+2122.
			/// </summary>
			public readonly char GlyphCode;
			/// <summary>
			/// Names are not unique in this table: U+0020 and U+00A0 both give space, and U+002D
			/// and U+00AD both give hyphen. A search from name back to character therefore meets
			/// two entries for each of these names.
			/// </summary>
			public readonly string GlyphName;

			/// <summary>
			/// Stores both arguments as given, with no check on either.
			/// </summary>
			public AGLItem( char glyphCode, string glyphName )
			{
				GlyphCode = glyphCode;
				GlyphName = glyphName;
			}
		}

		/// <summary>
		/// The array is ordered by WinAnsi code, not by GlyphCode. U+20AC (Euro, code 0x80) comes
		/// after U+007E but before U+201A (code 0x82), so finding a character means scanning the
		/// array rather than using a binary search. Codes 0x7F, 0x81, 0x8D, 0x8F, 0x90 and 0x9D
		/// have no entry, so an index equals code minus 0x20 only up to 0x7E. Space is at index 0
		/// and asciitilde at 94, but Euro is at 95 and quotesinglbase at 96. U+00A0 is at 122 and
		/// ydieresis, the last entry, at 217, giving 218 entries.
		/// </summary>
		public static readonly AGLItem[] AGLMap = new AGLItem[]
		{
			new AGLItem( '\u0020', "space" ), new AGLItem( '\u0021', "exclam" ), new AGLItem( '\u0022', "quotedbl" ),
			new AGLItem( '\u0023', "numbersign" ), new AGLItem( '\u0024', "dollar" ), new AGLItem( '\u0025', "percent" ),
			new AGLItem( '\u0026', "ampersand" ), new AGLItem( '\u0027', "quotesingle" ), new AGLItem( '\u0028', "parenleft" ),
			new AGLItem( '\u0029', "parenright" ), new AGLItem( '\u002A', "asterisk" ), new AGLItem( '\u002B', "plus" ),
			new AGLItem( '\u002C', "comma" ), new AGLItem( '\u002D', "hyphen" ), new AGLItem( '\u002E', "period" ),
			new AGLItem( '\u002F', "slash" ), new AGLItem( '\u0030', "zero" ), new AGLItem( '\u0031', "one" ),
			new AGLItem( '\u0032', "two" ), new AGLItem( '\u0033', "three" ), new AGLItem( '\u0034', "four" ),
			new AGLItem( '\u0035', "five" ), new AGLItem( '\u0036', "six" ), new AGLItem( '\u0037', "seven" ),
			new AGLItem( '\u0038', "eight" ), new AGLItem( '\u0039', "nine" ), new AGLItem( '\u003A', "colon" ),
			new AGLItem( '\u003B', "semicolon" ), new AGLItem( '\u003C', "less" ), new AGLItem( '\u003D', "equal" ),
			new AGLItem( '\u003E', "greater" ), new AGLItem( '\u003F', "question" ), new AGLItem( '\u0040', "at" ),
			new AGLItem( '\u0041', "A" ), new AGLItem( '\u0042', "B" ), new AGLItem( '\u0043', "C" ),
			new AGLItem( '\u0044', "D" ), new AGLItem( '\u0045', "E" ), new AGLItem( '\u0046', "F" ),
			new AGLItem( '\u0047', "G" ), new AGLItem( '\u0048', "H" ), new AGLItem( '\u0049', "I" ),
			new AGLItem( '\u004A', "J" ), new AGLItem( '\u004B', "K" ), new AGLItem( '\u004C', "L" ),
			new AGLItem( '\u004D', "M" ), new AGLItem( '\u004E', "N" ), new AGLItem( '\u004F', "O" ),
			new AGLItem( '\u0050', "P" ), new AGLItem( '\u0051', "Q" ), new AGLItem( '\u0052', "R" ),
			new AGLItem( '\u0053', "S" ), new AGLItem( '\u0054', "T" ), new AGLItem( '\u0055', "U" ),
			new AGLItem( '\u0056', "V" ), new AGLItem( '\u0057', "W" ), new AGLItem( '\u0058', "X" ),
			new AGLItem( '\u0059', "Y" ), new AGLItem( '\u005A', "Z" ), new AGLItem( '\u005B', "bracketleft" ),
			new AGLItem( '\u005C', "backslash" ), new AGLItem( '\u005D', "bracketright" ), new AGLItem( '\u005E', "asciicircum" ),
			new AGLItem( '\u005F', "underscore" ), new AGLItem( '\u0060', "grave" ), new AGLItem( '\u0061', "a" ),
			new AGLItem( '\u0062', "b" ), new AGLItem( '\u0063', "c" ), new AGLItem( '\u0064', "d" ),
			new AGLItem( '\u0065', "e" ), new AGLItem( '\u0066', "f" ), new AGLItem( '\u0067', "g" ),
			new AGLItem( '\u0068', "h" ), new AGLItem( '\u0069', "i" ), new AGLItem( '\u006A', "j" ),
			new AGLItem( '\u006B', "k" ), new AGLItem( '\u006C', "l" ), new AGLItem( '\u006D', "m" ),
			new AGLItem( '\u006E', "n" ), new AGLItem( '\u006F', "o" ), new AGLItem( '\u0070', "p" ),
			new AGLItem( '\u0071', "q" ), new AGLItem( '\u0072', "r" ), new AGLItem( '\u0073', "s" ),
			new AGLItem( '\u0074', "t" ), new AGLItem( '\u0075', "u" ), new AGLItem( '\u0076', "v" ),
			new AGLItem( '\u0077', "w" ), new AGLItem( '\u0078', "x" ), new AGLItem( '\u0079', "y" ),
			new AGLItem( '\u007A', "z" ), new AGLItem( '\u007B', "braceleft" ), new AGLItem( '\u007C', "bar" ),
			new AGLItem( '\u007D', "braceright" ), new AGLItem( '\u007E', "asciitilde" ), new AGLItem( '\u20AC', "Euro" ),
			new AGLItem( '\u201A', "quotesinglbase" ), new AGLItem( '\u0192', "florin" ), new AGLItem( '\u201E', "quotedblbase" ),
			new AGLItem( '\u2026', "ellipsis" ), new AGLItem( '\u2020', "dagger" ), new AGLItem( '\u2021', "daggerdbl" ),
			new AGLItem( '\u02C6', "circumflex" ), new AGLItem( '\u2030', "perthousand" ), new AGLItem( '\u0160', "Scaron" ),
			new AGLItem( '\u2039', "guilsinglleft" ), new AGLItem( '\u0152', "OE" ), new AGLItem( '\u017D', "Zcaron" ),
			new AGLItem( '\u2018', "quoteleft" ), new AGLItem( '\u2019', "quoteright" ), new AGLItem( '\u201C', "quotedblleft" ),
			new AGLItem( '\u201D', "quotedblright" ), new AGLItem( '\u2022', "bullet" ), new AGLItem( '\u2013', "endash" ),
			new AGLItem( '\u2014', "emdash" ), new AGLItem( '\u02DC', "tilde" ), new AGLItem( '\u2122', "trademark" ),
			new AGLItem( '\u0161', "scaron" ), new AGLItem( '\u203A', "guilsinglright" ), new AGLItem( '\u0153', "oe" ),
			new AGLItem( '\u017E', "zcaron" ), new AGLItem( '\u0178', "Ydieresis" ), new AGLItem( '\u00A0', "space" ),
			new AGLItem( '\u00A1', "exclamdown" ), new AGLItem( '\u00A2', "cent" ), new AGLItem( '\u00A3', "sterling" ),
			new AGLItem( '\u00A4', "currency" ), new AGLItem( '\u00A5', "yen" ), new AGLItem( '\u00A6', "brokenbar" ),
			new AGLItem( '\u00A7', "section" ), new AGLItem( '\u00A8', "dieresis" ), new AGLItem( '\u00A9', "copyright" ),
			new AGLItem( '\u00AA', "ordfeminine" ), new AGLItem( '\u00AB', "guillemotleft" ), new AGLItem( '\u00AC', "logicalnot" ),
			new AGLItem( '\u00AD', "hyphen" ), new AGLItem( '\u00AE', "registered" ), new AGLItem( '\u00AF', "macron" ),
			new AGLItem( '\u00B0', "degree" ), new AGLItem( '\u00B1', "plusminus" ), new AGLItem( '\u00B2', "twosuperior" ),
			new AGLItem( '\u00B3', "threesuperior" ), new AGLItem( '\u00B4', "acute" ), new AGLItem( '\u00B5', "mu" ),
			new AGLItem( '\u00B6', "paragraph" ), new AGLItem( '\u00B7', "periodcentered" ), new AGLItem( '\u00B8', "cedilla" ),
			new AGLItem( '\u00B9', "onesuperior" ), new AGLItem( '\u00BA', "ordmasculine" ), new AGLItem( '\u00BB', "guillemotright" ),
			new AGLItem( '\u00BC', "onequarter" ), new AGLItem( '\u00BD', "onehalf" ), new AGLItem( '\u00BE', "threequarters" ),
			new AGLItem( '\u00BF', "questiondown" ), new AGLItem( '\u00C0', "Agrave" ), new AGLItem( '\u00C1', "Aacute" ),
			new AGLItem( '\u00C2', "Acircumflex" ), new AGLItem( '\u00C3', "Atilde" ), new AGLItem( '\u00C4', "Adieresis" ),
			new AGLItem( '\u00C5', "Aring" ), new AGLItem( '\u00C6', "AE" ), new AGLItem( '\u00C7', "Ccedilla" ),
			new AGLItem( '\u00C8', "Egrave" ), new AGLItem( '\u00C9', "Eacute" ), new AGLItem( '\u00CA', "Ecircumflex" ),
			new AGLItem( '\u00CB', "Edieresis" ), new AGLItem( '\u00CC', "Igrave" ), new AGLItem( '\u00CD', "Iacute" ),
			new AGLItem( '\u00CE', "Icircumflex" ), new AGLItem( '\u00CF', "Idieresis" ), new AGLItem( '\u00D0', "Eth" ),
			new AGLItem( '\u00D1', "Ntilde" ), new AGLItem( '\u00D2', "Ograve" ), new AGLItem( '\u00D3', "Oacute" ),
			new AGLItem( '\u00D4', "Ocircumflex" ), new AGLItem( '\u00D5', "Otilde" ), new AGLItem( '\u00D6', "Odieresis" ),
			new AGLItem( '\u00D7', "multiply" ), new AGLItem( '\u00D8', "Oslash" ), new AGLItem( '\u00D9', "Ugrave" ),
			new AGLItem( '\u00DA', "Uacute" ), new AGLItem( '\u00DB', "Ucircumflex" ), new AGLItem( '\u00DC', "Udieresis" ),
			new AGLItem( '\u00DD', "Yacute" ), new AGLItem( '\u00DE', "Thorn" ), new AGLItem( '\u00DF', "germandbls" ),
			new AGLItem( '\u00E0', "agrave" ), new AGLItem( '\u00E1', "aacute" ), new AGLItem( '\u00E2', "acircumflex" ),
			new AGLItem( '\u00E3', "atilde" ), new AGLItem( '\u00E4', "adieresis" ), new AGLItem( '\u00E5', "aring" ),
			new AGLItem( '\u00E6', "ae" ), new AGLItem( '\u00E7', "ccedilla" ), new AGLItem( '\u00E8', "egrave" ),
			new AGLItem( '\u00E9', "eacute" ), new AGLItem( '\u00EA', "ecircumflex" ), new AGLItem( '\u00EB', "edieresis" ),
			new AGLItem( '\u00EC', "igrave" ), new AGLItem( '\u00ED', "iacute" ), new AGLItem( '\u00EE', "icircumflex" ),
			new AGLItem( '\u00EF', "idieresis" ), new AGLItem( '\u00F0', "eth" ), new AGLItem( '\u00F1', "ntilde" ),
			new AGLItem( '\u00F2', "ograve" ), new AGLItem( '\u00F3', "oacute" ), new AGLItem( '\u00F4', "ocircumflex" ),
			new AGLItem( '\u00F5', "otilde" ), new AGLItem( '\u00F6', "odieresis" ), new AGLItem( '\u00F7', "divide" ),
			new AGLItem( '\u00F8', "oslash" ), new AGLItem( '\u00F9', "ugrave" ), new AGLItem( '\u00FA', "uacute" ),
			new AGLItem( '\u00FB', "ucircumflex" ), new AGLItem( '\u00FC', "udieresis" ), new AGLItem( '\u00FD', "yacute" ),
			new AGLItem( '\u00FE', "thorn" ), new AGLItem( '\u00FF', "ydieresis" ),
		};
	}
}
