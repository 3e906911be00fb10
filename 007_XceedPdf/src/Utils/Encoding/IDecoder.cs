/*
 * Declares decoding of a byte buffer into a ByteArray, over the whole buffer, over a size limit,
 * or over an offset-and-size slice.
 */
using Xceed.Pdf.Utils.Collections;

namespace Xceed.Pdf.Utils.Encoding
{
	// **************************************************************************
	// ** Interface IDecoder
	// **************************************************************************

	public interface IDecoder
	{
		// METHODS
		ByteArray Decode( byte[] buffer );
		ByteArray Decode( byte[] buffer, int size );
		ByteArray Decode( byte[] buffer, int offset, int size );
	}
}
