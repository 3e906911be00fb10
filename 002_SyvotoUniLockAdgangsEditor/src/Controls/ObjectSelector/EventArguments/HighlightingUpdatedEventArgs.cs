/*
 * Event data for a highlighting update: which list it concerns and a row count. The parameterless
 * constructor means the selected list with a count of zero. Both setters are protected, so only
 * constructors and derived classes set them.
 */
using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments
{
    public class HighlightingUpdatedEventArgs : EventArgs
    {
        #region Construction
        public HighlightingUpdatedEventArgs(ObjectSelectionListType objectListType, int rowsCount)
        {
            this.ObjectListType = objectListType;
            this.RowsCount = rowsCount;
        }

        public HighlightingUpdatedEventArgs() : this(ObjectSelectionListType.ObjectsSelected, 0)
        {

        }
        #endregion

        #region Public Properties
        public ObjectSelectionListType ObjectListType { get; protected set; }

        public int RowsCount { get; protected set; }
        #endregion
    }
}
