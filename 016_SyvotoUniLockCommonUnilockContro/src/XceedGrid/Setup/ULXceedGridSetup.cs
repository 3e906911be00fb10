/*
 * Bundles the settings a grid needs: its columns, the row template, whether columns are created
 * manually, behavior flags, row search settings, selection colors and drag-and-drop types. The
 * constructor sets the columns, template and drag types. Every other property starts from the
 * initial value written next to it and can be changed afterwards.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using System.Drawing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup
{
    public class ULXceedGridSetup
    {
        /// <summary>
        /// Uses default(UniLockObjectType), the enum's zero value, as the drag type, which then is
        /// also the only allowed drop type.
        /// </summary>
        public ULXceedGridSetup(List<ULXceedColumn> uniLockColumns, DataRowTemplate dataRowTemplate, bool createColumnsManually)
            : this(uniLockColumns, dataRowTemplate, createColumnsManually, default(UniLockObjectType))
        {
        }

        public ULXceedGridSetup(List<ULXceedColumn> uniLockColumns, DataRowTemplate dataRowTemplate, bool createColumnsManually,
            UniLockObjectType dragType, params UniLockObjectType[] allowedDropTypes)
        {
            UniLockColumns = uniLockColumns;
            DataRowTemplate = dataRowTemplate;
            CreateColumnsManually = createColumnsManually;
            // The drag and drop types are stored as the int values of UniLockObjectType.
            DragType = (int)dragType;
            // The drag type is always an allowed drop type, and the others are added once each. So
            // dragType A with drop types A and B gives {A, B}.
            AllowedDropTypes = new HashSet<int>() { DragType };
            foreach (UniLockObjectType allowedDropType in allowedDropTypes)
            {
                if (!AllowedDropTypes.Contains((int)allowedDropType))
                    AllowedDropTypes.Add((int)allowedDropType);
            }
        }
        //----------------------------------------------------------------------------------			
        public List<ULXceedColumn> UniLockColumns { get; private set; }
        public DataRowTemplate DataRowTemplate { get; private set; }
        public bool CreateColumnsManually { get; private set; }
        //----------------------------------------------------------------------------------
        public bool ReadOnly { get; set; } = true;
        public bool AllowColumnResize { get; set; } = false;
        public bool AllowCellNavigation { get; set; } = false;
        public bool AllowSort { get; set; } = false;
        public bool NotSpecifiedColumnsVisible { get; set; } = false;
        //------------------------------------------------------------								
        public RowSearchType RowSearchType { get; set; } = RowSearchType.AutoRowSelect;
        /// <summary>
        /// Starts at -1, alongside an empty RowSearchFieldName.
        /// </summary>
        public int RowSearchFieldIndex { get; set; } = -1;
        public bool SingleClickEdit { get; set; }

        public string RowSearchFieldName { get; set; } = string.Empty;
        //------------------------------------------------------------										
        public Color? InactiveSelectionBackColor { get; set; } = null;
        public Color? InactiveSelectionForeColor { get; set; } = null;
        public Color? SelectionBackColor { get; set; } = null;
        public Color? SelectionForeColor { get; set; } = null;
        public int DragType { get; private set; }
        public HashSet<int> AllowedDropTypes { get; private set; }
    }
}
