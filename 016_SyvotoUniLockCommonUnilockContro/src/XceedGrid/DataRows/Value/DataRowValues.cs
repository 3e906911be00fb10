/*
 * Holds a row's cell values as ordered groups. The row's Tag is taken from the first group, Count
 * totals the values of all groups, and GetDataCellValues numbers every value from 0 across the
 * groups in list order.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value
{
    public class DataRowValues
    {
        public DataRowValues(List<DataCellValues> dataCellValues)
        {
            DataCellValues = dataCellValues;

            // With an empty list, Tag stays null.
            if (DataCellValues.Count > 0)
                Tag = DataCellValues[0].Tag;
        }

        public DataRowValues(params DataCellValues[] dataCellValues)
            : this(dataCellValues.ToList())
        {
        }

        public object Tag { get; private set; }

        public List<DataCellValues> DataCellValues { get; private set; }

        public int Count
        {
            get { return DataCellValues.Sum(v => v.Count); }
        }

        public IEnumerable<DataCellValue> GetDataCellValues()
        {
            // One counter runs through all groups, so groups of 2 and 3 values get indexes 0-1 and
            // 2-4.
            int cellIndex = 0;
            List<DataCellValue> dataCells = new List<DataCellValue>();

            foreach (DataCellValues values in DataCellValues)
                dataCells.AddRange(values.GetValues(ref cellIndex));

            return dataCells;
        }
    }
}
