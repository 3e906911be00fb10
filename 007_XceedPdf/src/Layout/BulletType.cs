/*
 * Bullet marker kinds: five glyph shapes, a Custom option, then five numbering schemes from
 * Decimal to BigRoman.
 */
namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum BulletType
	// **************************************************************************

	public enum BulletType
	{
		BlackCircle,
		WhiteCircle,
		BlackSquare,
		WhiteSquare,
		Asterisk,
		Custom,
		Decimal,
		SmallLetters,
		BigLetters,
		SmallRoman,
		BigRoman
	}
}
