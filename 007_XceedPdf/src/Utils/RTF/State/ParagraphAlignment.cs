/*
 * RTF paragraph alignments; Distributed has no counterpart in the layout TextAlignment enum.
 */
namespace Xceed.Pdf.Utils.RTF.State
{
	// **************************************************************************
	// ** Enum ParagraphAlignment
	// **************************************************************************

	public enum ParagraphAlignment
	{
		LeftAligned,
		Centered,
		RightAligned,
		Justified,
		Distributed
	}
}
