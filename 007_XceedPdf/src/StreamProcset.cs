/*
 * Combinable flags named after PDF procedure sets; all five flags set together give 31.
 */
namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Enum StreamProcset
	// **************************************************************************
	
	[System.Flags]
	public enum StreamProcset
	{
		PDF				= 1,
		Text			= 2,
		ImageB			= 4,
		ImageC			= 8,
		ImageI			= 16
	}
}
