/*
 * One cell's value, together with its cell index and the tag of the group it came from.
 * DataCellValues produces these with consecutive indexes.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value
{
	public class DataCellValue
	{
		public DataCellValue( int index, object tag, object value )
		{
			Index = index;
			Tag = tag;
			Value = value;
		}
		//----------------------------------------------------------------------------------								
		public int Index { get; private set; }
		public object Tag { get; private set; }
		public object Value { get; private set; } 
		//----------------------------------------------------------------------------------		
	}
}
