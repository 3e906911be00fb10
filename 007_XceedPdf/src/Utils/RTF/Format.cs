/*
 * RTF data format: Default, Bin or Hex.
 */
namespace Xceed.Pdf.Utils.RTF
{
	// **************************************************************************
	// ** Enum Format
	// **************************************************************************

	public enum Format
	{
		Default,
		Bin,
		Hex
	}
}
