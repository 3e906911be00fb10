/*
 * WMF object kinds Font, Brush and Pen, matching ICallback's select methods, plus Default.
 */
namespace Xceed.Pdf.Utils.WMF
{
	// **************************************************************************
	// ** Enum ObjectType
	// **************************************************************************

	public enum ObjectType
	{
		Default,
		Font,
		Brush,
		Pen
	}
}
