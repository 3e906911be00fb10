/*
 * Two RTF processing modes: Default or Skip.
 */
namespace Xceed.Pdf.Utils.RTF
{
	// **************************************************************************
	// ** Enum Mode
	// **************************************************************************

	public enum Mode
	{
		Default,
		Skip
	}
}
