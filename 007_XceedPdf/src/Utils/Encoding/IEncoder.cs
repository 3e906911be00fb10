/*
 * Declares encoding of a byte buffer into a ByteArray, over the whole buffer, over a size limit,
 * or over an offset-and-size slice.
 */
using Xceed.Pdf.Utils.Collections;


namespace Xceed.Pdf.Utils.Encoding
{
	// **************************************************************************
	// ** Interface IEncoder
	// **************************************************************************

	public interface IEncoder
	{
		// METHODS
		ByteArray Encode( byte[] buffer );
		ByteArray Encode( byte[] buffer, int size );
		ByteArray Encode( byte[] buffer, int offset, int size );
	}
}
