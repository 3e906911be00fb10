namespace Xceed.Pdf.Utils.WMF
{
	// **************************************************************************
	// ** Interface IFontMapper
	// **************************************************************************

	public interface IFontMapper
	{
		// METHODS
		string Map( string name );
	}
}
