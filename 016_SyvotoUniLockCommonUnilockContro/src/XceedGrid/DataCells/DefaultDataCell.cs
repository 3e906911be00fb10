/*
 * Plain data cell whose only addition is a CreateInstance that copies into a DefaultDataCell, so
 * copies keep this type. DataRowTemplate uses it for read-only cells that have no custom template.
 */
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells
{
    public class DefaultDataCell : DataCell
    {
        protected DefaultDataCell(DefaultDataCell template) : base(template)
        {
        }

        public DefaultDataCell(Column parentColumn) : base(parentColumn)
        {
        }

        public DefaultDataCell(string fieldName) : base(fieldName)
        {
        }

        //----------------------------------------------------------------------------------				
        protected override Cell CreateInstance()
        {
            return new DefaultDataCell(this);
        }

    }
}
