/*
 * Declares the callbacks an RTF Reader invokes, each receiving that reader: document start and
 * end, info blocks, keywords, single characters, and images.
 */
using System.Drawing;
using Xceed.Pdf.Utils.RTF.Info;
using Xceed.Pdf.Utils.RTF.Keywords;

namespace Xceed.Pdf.Utils.RTF
{
	// **************************************************************************
	// ** Interface ICallback
	// **************************************************************************

	public interface ICallback
	{
		// METHODS
		void StartDocument( Reader reader );
		void EndDocument( Reader reader );

		void ProcessInfo( Reader reader, Info.Info info );
		void ProcessKeyword( Reader reader, Keyword keyword );
		void ProcessChar( Reader reader, char ch );

		/// <summary>
		/// Images arrive as System.Drawing.Image objects, with the width and height passed
		/// separately as ints.
		/// </summary>
		void ProcessImage( Reader reader, System.Drawing.Image internalImage, int width, int height );
	}
}
