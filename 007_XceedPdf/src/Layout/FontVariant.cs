/*
 * Text position variant: Normal, Subscript or Superscript, with Normal as the zero value.
 */
namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum FontVariant
	// **************************************************************************

	public enum FontVariant
	{
		Normal, 
		Subscript, 
		Superscript
	}
}
