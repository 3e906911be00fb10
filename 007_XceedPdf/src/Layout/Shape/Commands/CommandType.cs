/*
 * Path command kinds MoveTo, LineTo, CurveTo and ClosePath, with Default as the zero value.
 */
namespace Xceed.Pdf.Layout.Shape.Commands
{
	// **************************************************************************
	// ** Enum CommandType
	// **************************************************************************

	public enum CommandType
	{
		Default,
		MoveTo,
		LineTo,
		CurveTo,
		ClosePath
	}
}
