/*
 * Page rotation in quarter turns; Angle0 through Angle270 have the values 0 to 3, not degrees.
 */
namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Enum PageRotate
	// **************************************************************************

	public enum PageRotate
	{
		Angle0,
		Angle90,
		Angle180,
		Angle270
	}
}
