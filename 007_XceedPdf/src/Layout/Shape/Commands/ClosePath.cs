/*
 * A path command that only tags itself with CommandType.ClosePath.
 */
using Xceed.Pdf.Layout.Shape;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.Shape.Commands
{
	public class ClosePath : Command
	{
		public ClosePath()
		{
			_type = CommandType.ClosePath;
		}
	}
}
