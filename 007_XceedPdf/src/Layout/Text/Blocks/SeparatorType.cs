/*
 * Separator kinds Space, Tab, EOL and EOP, with Default as the zero value.
 */
namespace Xceed.Pdf.Layout.Text.Blocks
{
	// **************************************************************************
	// ** Enum SeparatorType
	// **************************************************************************

	public enum SeparatorType
	{
		Default,
		Space,
		Tab,
		EOL,
		EOP
	}
}
