/*
 * Template for a read-only cell in the default style.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{
	public class DefaultDataCellTemplate : DataCellTemplate
	{
		public DefaultDataCellTemplate() : base( CellStyle.Default, true )
		{
		}
	}
}
