namespace Xceed.Pdf.Layout
{
	// **************************************************************************
	// ** Enum ImageAlignment
	// **************************************************************************

	public enum ImageAlignment
	{
		/// <summary>
		/// Vertical placement of an inline image on its text line.
		/// </summary>
		Top,
		Middle,
		Bottom
	}
}
