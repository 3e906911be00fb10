/*
 * Builds ready-made grid setups for lists of objects. Each grid method asks ColumnFactory for a
 * column list, derives a row template with one cell template per column, and wraps both in a
 * ULXceedGridSetup with manual row search on the first title column. It then hooks an optional
 * double-click handler on that template. The overloads taking UniLockObjectType turn the types
 * into titles with UniLockFormatUtils.ObjectNameFromType and delegate to the string versions. The
 * row height held by the instance is used by every template it builds.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;


using System.Collections.Generic;
using System;
using System.Linq;

using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup
{
    public class ULXceedGridSetupFactory : IULXceedGridSetupFactory
    {
        #region Constructors

        /// <summary>
        /// Falls back to DEFAULT_COLUMN_HEIGHT, 19, as the row height.
        /// </summary>
        public ULXceedGridSetupFactory() : this(ULXceedGridDefinitions.DEFAULT_COLUMN_HEIGHT)
        { }

        public ULXceedGridSetupFactory(int defaultRowHeight)
        {
            DefaultRowHeight = defaultRowHeight;
            // The column factory is created here and cannot be swapped later, because its setter
            // is private.
            ColumnFactory = new ULXceedColumnFactory();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read each time GetDataRowTemplate runs, so a new value affects only templates built
        /// afterwards.
        /// </summary>
        public int DefaultRowHeight { get; set; }

        public IULXceedColumnFactory ColumnFactory { get; private set; }

        #endregion

        #region Methods

        public DataRowTemplate GetDataRowTemplate(List<ULXceedColumn> ulColumns, bool handleDoubleClick, bool showLongTextInToolTip)
        {
            // One cell template per column, in column order, tied to the column by FieldName;
            // every cell gets the same double-click flag.
            List<IDataCellTemplate> dataCellTemplates = ulColumns.Select(c => new CustomDataCellTemplate() { FieldName = c.FieldName, HandleDoubleClick = handleDoubleClick }).Cast<IDataCellTemplate>().ToList();
            return DataRowTemplateFactory.Get(DefaultRowHeight, dataCellTemplates, showLongTextInToolTip);
        }

        public ULXceedGridSetup GetSingleUniLockTypeGrid(string title, bool showLongTextInToolTip, SortDirection sortDirection = SortDirection.None, Action<DataCell> doubleClickAction = null)
        {
            // The icon column comes first and the title column fills the remaining width but stays
            // at least TEXT_COLUMN_MIN_WIDTH; "TitleColumn" must match RowSearchFieldName below
            // for row search to reach it.
            var columns = new List<ULXceedColumn> { ColumnFactory.GetIconColumn("IconColumn"), ColumnFactory.GetTextColumn("TitleColumn", title, sortDirection, ColumnSizeType.FillRest, 0, ULXceedGridDefinitions.TEXT_COLUMN_MIN_WIDTH) };


            // GetDataRowTemplate is called with handleDoubleClick true, so cells take double
            // clicks even when no action is passed.
            var setup = new ULXceedGridSetup(columns, GetDataRowTemplate(columns, true, showLongTextInToolTip), true) { RowSearchType = RowSearchType.ManualRowSelect, RowSearchFieldName = "TitleColumn" };

            if (doubleClickAction != null)
            {
                // The handler goes on the setup's own row template; a null action leaves the
                // template without one.
                setup.DataRowTemplate.CellDoubleClick += doubleClickAction;
            }

            return setup;
        }

        public ULXceedGridSetup GetSingleUniLockTypeGrid(UniLockObjectType objectType, bool showLongTextInToolTip, SortDirection sortDirection = SortDirection.None, Action<DataCell> doubleClickAction = null)
        {
            return GetSingleUniLockTypeGrid(UniLockFormatUtils.ObjectNameFromType(objectType), showLongTextInToolTip, sortDirection, doubleClickAction);
        }

        public ULXceedGridSetup GetSingleUniLockTypeGrid(string titleColumnA, string titleColumnB, bool allowColumnResize, bool showLongTextInToolTip, SortDirection sortDirectionColumnA = SortDirection.None, Action<DataCell> doubleClickAction = null)
        {
            var columns = new List<ULXceedColumn>
            {
                ColumnFactory.GetIconColumn("IconColumn"),
                ColumnFactory.GetTextColumn("TitleColumnA", titleColumnA, sortDirectionColumnA, ColumnSizeType.Percentage, 50, ULXceedGridDefinitions.TEXT_COLUMN_MIN_WIDTH),
                ColumnFactory.GetTextColumn("TitleColumnB", titleColumnB, SortDirection.None, ColumnSizeType.FillRest, 0, ULXceedGridDefinitions.TEXT_COLUMN_MIN_WIDTH)
            };

            var setup = new ULXceedGridSetup(columns, GetDataRowTemplate(columns, true, showLongTextInToolTip), true) { RowSearchType = RowSearchType.ManualRowSelect, RowSearchFieldName = "TitleColumnA", AllowColumnResize = allowColumnResize };

            if (doubleClickAction != null)
            {
                setup.DataRowTemplate.CellDoubleClick += doubleClickAction;
            }

            return setup;
        }

        public ULXceedGridSetup GetUniLockUsedByGrid(bool allowColumnResize, bool showLongTextInToolTip, Action<DataCell> doubleClickAction = null)
        {
            // The titles "Type" and "Navn" are fixed here, and no initial sort is applied.
            return GetSingleUniLockTypeGrid("Type", "Navn", allowColumnResize, showLongTextInToolTip, SortDirection.None, doubleClickAction);
        }

        public ULXceedGridSetup GetDualUniLockTypeGrid(string titleColumnA, string titleColumnB, bool allowColumnResize, bool showLongTextInToolTip, SortDirection sortDirectionColumnA = SortDirection.None, Action<DataCell> doubleClickAction = null)
        {
            // Each text column has its own icon column before it, giving icon, title, icon, title;
            // row search uses column A.
            var columns = new List<ULXceedColumn>
            {
                ColumnFactory.GetIconColumn("IconColumnA"),
                ColumnFactory.GetTextColumn("TitleColumnA", titleColumnA, sortDirectionColumnA, ColumnSizeType.Percentage, 50, ULXceedGridDefinitions.TEXT_COLUMN_MIN_WIDTH),
                ColumnFactory.GetIconColumn("IconColumnB"),
                ColumnFactory.GetTextColumn("TitleColumnB", titleColumnB, SortDirection.None, ColumnSizeType.FillRest, 0, ULXceedGridDefinitions.TEXT_COLUMN_MIN_WIDTH)
            };

            var setup = new ULXceedGridSetup(columns, GetDataRowTemplate(columns, true, showLongTextInToolTip), true) { RowSearchType = RowSearchType.ManualRowSelect, RowSearchFieldName = "TitleColumnA", AllowColumnResize = allowColumnResize };

            if (doubleClickAction != null)
            {
                setup.DataRowTemplate.CellDoubleClick += doubleClickAction;
            }

            return setup;
        }

        public ULXceedGridSetup GetDualUniLockTypeGrid(UniLockObjectType objectTypeColumnA, UniLockObjectType objectTypeColumnB, bool allowColumnResize, bool showLongTextInToolTip, SortDirection sortDirectionColumnA = SortDirection.None, Action<DataCell> doubleClickAction = null)
        {
            return GetDualUniLockTypeGrid(UniLockFormatUtils.ObjectNameFromType(objectTypeColumnA), UniLockFormatUtils.ObjectNameFromType(objectTypeColumnB), allowColumnResize, showLongTextInToolTip, sortDirectionColumnA, doubleClickAction);
        }

        #endregion
    }
}
