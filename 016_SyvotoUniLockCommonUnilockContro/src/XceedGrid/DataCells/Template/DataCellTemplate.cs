/*
 * Base for the cell templates that DataRowTemplate matches to columns by FieldName. The subclass
 * constructor sets the style and read-only flag once; FieldName stays settable.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{
    public abstract class DataCellTemplate : IDataCellTemplate
    {
        protected DataCellTemplate(CellStyle style, bool readOnly)
        {
            Style = style;
            ReadOnly = readOnly;
        }

        //----------------------------------------------------------------------------------				
        public string FieldName { get; set; }
        public CellStyle Style { get; private set; }
        public bool ReadOnly { get; private set; }

        //----------------------------------------------------------------------------------
    }
}
