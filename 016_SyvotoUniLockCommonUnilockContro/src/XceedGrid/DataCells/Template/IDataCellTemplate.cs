/*
 * Minimal grid cell description: the bound field name, settable, plus a get-only CellStyle and
 * read-only flag.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{
    public interface IDataCellTemplate
    {
        string FieldName { get; set; }
        CellStyle Style { get; }
        bool ReadOnly { get; }
    }
}
