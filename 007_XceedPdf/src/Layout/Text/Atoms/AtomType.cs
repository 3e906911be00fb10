/*
 * Kinds of text atom: Char or Image, with Default as the zero value.
 */
namespace Xceed.Pdf.Layout.Text.Atoms
{
	// **************************************************************************
	// ** Enum AtomType
	// **************************************************************************

	public enum AtomType
	{
		Default,
		Char,
		Image
	}
}
