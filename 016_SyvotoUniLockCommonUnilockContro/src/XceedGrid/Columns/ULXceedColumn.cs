/*
 * Extends the Xceed grid column with a ColumnWidth settings object that is set once, at
 * construction. The two-argument constructor supplies the default settings: fixed, 19 wide.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns
{
    public class ULXceedColumn : Xceed.Grid.Column
    {
        //----------------------------------------------------------------------------------				

        public ULXceedColumn(string fieldName, Type dataType, ColumnWidth columnWidth) : base(fieldName, dataType)
        {
            ColumnWidth = columnWidth;
        }

        public ULXceedColumn(string fieldName, Type dataType) : this(fieldName, dataType, new ColumnWidth())
        {
        }
        //----------------------------------------------------------------------------------		
        public ColumnWidth ColumnWidth { get; private set; }
    }
}
