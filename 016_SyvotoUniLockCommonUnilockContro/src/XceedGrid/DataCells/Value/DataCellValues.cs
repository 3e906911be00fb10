/*
 * Groups one or more cell values under a shared tag and turns them into DataCellValue items,
 * numbered from a running index that the caller passes in.
 */
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value
{
    public class DataCellValues
    {
        public DataCellValues(object tag, List<object> values)
        {
            Tag = tag;
            Values = values;
        }

        public DataCellValues(object tag, params object[] values) : this(tag, values.ToList())
        {
        }

        public DataCellValues(object tag, object value) : this(tag, new List<object> { value })
        {
        }
        //----------------------------------------------------------------------------------				
        public object Tag { get; private set; }
        public List<object> Values { get; private set; }
        public int Count { get { return Values.Count; } }
        //----------------------------------------------------------------------------------		
        public IEnumerable<DataCellValue> GetValues(ref int cellIndex)
        {
            List<DataCellValue> values = new List<DataCellValue>();

            foreach (object value in Values)
                values.Add(new DataCellValue(cellIndex++, Tag, value));

            return values;
        }
    }
}
