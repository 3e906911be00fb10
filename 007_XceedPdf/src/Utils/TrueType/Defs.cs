/*
 * Holds shared numeric constants, flag masks and four-byte table tags for the TrueType code. The
 * tags have the form that DirectoryCollection.IndexOf expects: four bytes compared with each
 * entry's Tag.
 */
namespace Xceed.Pdf.Utils.TrueType
{
	public class Defs
	{
		public class WinEncodingId
		{
			public const int Symbol = 0;
			public const int Text = 1;
		}
		public class FontPlatform
		{
			public const int Apple = 0;
			public const int Mac = 1;
			public const int ISO = 2;
			public const int Win = 3;
		}
		public const int StemVerticalMinimum = 50;
		public const int StemVerticalLight = 71;
		public const int StemVerticalNormal = 109;
		public const int StemVerticalSemibold = 135;
		public const int StemVerticalBold = 165;
		public const int StemVerticalExtrabold = 201;
		public const int StemVerticalBlack = 241;
		/// <summary>
		/// Bit masks meant to be tested with bitwise AND: Italic is bit 0, Bold is bit 5 and
		/// Regular is bit 6.
		/// </summary>
		public const uint FSSelectionItalic = 1u;
		public const uint FSSelectionBold = 32u;
		public const uint FSSelectionRegular = 64u;
		/// <summary>
		/// Flag bits meant to be OR-ed into one flags value. Descriptor's default FontFlags of 40
		/// equals Nonsymbolic (32) plus Script (8).
		/// </summary>
		public const uint FixedWidth = 1u;
		public const uint Serif = 1u;
		public const uint Symbolic = 4u;
		public const uint Script = 8u;
		public const uint Nonsymbolic = 32u;
		public const uint Italic = 64u;
		public const uint ForceBold = 262144u;
		/// <summary>
		/// Each mask is a distinct power of two, so several of them can be tested in the same flags
		/// word.
		/// </summary>
		public const int Arg1And2AreWords = 1;
		public const int WeHaveAScale = 8;
		public const int MoreComponents = 32;
		public const int WeHaveAnXAndYScale = 64;
		public const int WeHaveATwoByTwo = 128;
		public const int MaxNameRecords = 7;
		/// <summary>
		/// A precomputed lookup that is read by index rather than calculated. Index 8 gives 3,
		/// index 16 gives 4, and any index of 30 or more throws IndexOutOfRangeException.
		/// </summary>
		public static int[] EntrySelector = new int[]
		{
			0,
			0,
			1,
			1,
			2,
			2,
			2,
			2,
			3,
			3,
			3,
			3,
			3,
			3,
			3,
			3,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			5,
			5,
			5,
			5,
			5
		};
		/// <summary>
		/// Each tag is exactly four bytes, so it can be compared byte for byte with a tag read by
		/// Directory.Load.
		/// </summary>
		public static byte[] TagCVT = new byte[]
		{
			99,
			118,
			116,
			32
		};
		public static byte[] TagCMap = new byte[]
		{
			99,
			109,
			97,
			112
		};
		public static byte[] TagFPGM = new byte[]
		{
			102,
			112,
			103,
			109
		};
		public static byte[] TagGlyf = new byte[]
		{
			103,
			108,
			121,
			102
		};
		public static byte[] TagHead = new byte[]
		{
			104,
			101,
			97,
			100
		};
		public static byte[] TagHHea = new byte[]
		{
			104,
			104,
			101,
			97
		};
		public static byte[] TagHMtx = new byte[]
		{
			104,
			109,
			116,
			120
		};
		public static byte[] TagLoca = new byte[]
		{
			108,
			111,
			99,
			97
		};
		public static byte[] TagMaxP = new byte[]
		{
			109,
			97,
			120,
			112
		};
		public static byte[] TagName = new byte[]
		{
			110,
			97,
			109,
			101
		};
		public static byte[] TagOS2 = new byte[]
		{
			79,
			83,
			47,
			50
		};
		public static byte[] TagPost = new byte[]
		{
			112,
			111,
			115,
			116
		};
		public static byte[] TagPrep = new byte[]
		{
			112,
			114,
			101,
			112
		};
		public static byte[] TagCFF = new byte[]
		{
			67,
			70,
			70,
			32
		};
	}
}
