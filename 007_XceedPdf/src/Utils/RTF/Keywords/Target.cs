/*
 * Target categories for RTF keywords, from formatting, symbols and Unicode through font, color,
 * info and property groups to fields, images, or Skip.
 */
namespace Xceed.Pdf.Utils.RTF.Keywords
{
	// **************************************************************************
	// ** Enum Target
	// **************************************************************************

	public enum Target
	{
		Default,
		Format,
		Symbol,
		Unicode,
		FontTable,
		ColorTable,
		InfoGroup,
		DocumentProperties,
		SectionProperties,
		ParagraphProperties,
		TableProperties,
		CharacterProperties,
		Field,
		Image,
		Skip
	}
}
