/*
 * Output formats for streams: Default, Hex or Escape, chosen through IOutputStream.Format.
 */
namespace Xceed.Pdf.Utils
{
	// **************************************************************************
	// ** Enum StreamFormat
	// **************************************************************************

	public enum StreamFormat
	{
		Default,
		Hex,
		Escape
	}
}
