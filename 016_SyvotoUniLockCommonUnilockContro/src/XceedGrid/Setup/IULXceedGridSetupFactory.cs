/*
 * Builds ready-made grid setups: a row template from column descriptions, plus single-type,
 * two-column, dual-type and used-by grid layouts, titled by plain strings or by a
 * UniLockObjectType. It also exposes a settable default row height and a column factory.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup
{
    public interface IULXceedGridSetupFactory
    {
        int DefaultRowHeight { get; set; }
        IULXceedColumnFactory ColumnFactory { get; }

        /// <summary>
        /// These two flags share their names with HandleDoubleClick on the cell templates and
        /// ShowLongTextInToolTip on IDataRowTemplate.
        /// </summary>
        DataRowTemplate GetDataRowTemplate(List<ULXceedColumn> ulColumns, bool handleDoubleClick, bool showLongTextInToolTip);

        /// <summary>
        /// The single-type overloads differ in what labels the column: a literal title here, an
        /// object type in the next one.
        /// </summary>
        ULXceedGridSetup GetSingleUniLockTypeGrid(string title, bool showLongTextInToolTip, SortDirection sortDirection = SortDirection.None, System.Action<DataCell> doubleClickAction = null);

        ULXceedGridSetup GetSingleUniLockTypeGrid(UniLockObjectType objectType, bool showLongTextInToolTip, SortDirection sortDirection = SortDirection.None, System.Action<DataCell> doubleClickAction = null);

        /// <summary>
        /// The two-title overload adds allowColumnResize, and only column A takes a sort direction.
        /// </summary>
        ULXceedGridSetup GetSingleUniLockTypeGrid(string titleColumnA, string titleColumnB, bool allowColumnResize, bool showLongTextInToolTip, SortDirection sortDirectionColumnA = SortDirection.None, System.Action<DataCell> doubleClickAction = null);

        /// <summary>
        /// Takes no titles and no sort direction, only the resize, tooltip and double-click
        /// options.
        /// </summary>
        ULXceedGridSetup GetUniLockUsedByGrid(bool allowColumnResize, bool showLongTextInToolTip, System.Action<DataCell> doubleClickAction = null);

        /// <summary>
        /// Same parameters as the two-title single-type overload, but returns the dual-type layout.
        /// </summary>
        ULXceedGridSetup GetDualUniLockTypeGrid(string titleColumnA, string titleColumnB, bool allowColumnResize, bool showLongTextInToolTip, SortDirection sortDirectionColumnA = SortDirection.None, System.Action<DataCell> doubleClickAction = null);

        /// <summary>
        /// Object types take the place of the two column titles here.
        /// </summary>
        ULXceedGridSetup GetDualUniLockTypeGrid(UniLockObjectType objectTypeColumnA, UniLockObjectType objectTypeColumnB, bool allowColumnResize, bool showLongTextInToolTip, SortDirection sortDirectionColumnA = SortDirection.None, System.Action<DataCell> doubleClickAction = null);
    }
}
