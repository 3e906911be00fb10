/*
 * Lists four font types named like PDF font subtypes: Type0, Type1, TrueType and Type3.
 */
namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Enum FontType
	// **************************************************************************

	public enum FontType
	{
		Type0,
		Type1,
		TrueType,
		Type3
	}
}
