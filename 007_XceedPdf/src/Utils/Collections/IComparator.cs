namespace Xceed.Pdf.Utils.Collections
{
	// **************************************************************************
	// ** Interface IComparator
	// **************************************************************************

	public interface IComparator
	{
		// METHODS
		int Compare( object lvalue, object rvalue );
	}
}
