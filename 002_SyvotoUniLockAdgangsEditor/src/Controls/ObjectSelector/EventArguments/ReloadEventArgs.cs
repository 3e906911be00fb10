/*
 * Event data naming the list a reload concerns, which is the selected list when built without an
 * argument; the protected setter leaves it to constructors and derived classes.
 */
using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments
{
    public class ReloadEventArgs : EventArgs
    {
        #region Construction
        public ReloadEventArgs(ObjectSelectionListType objectListType)
        {
            this.ObjectListType = objectListType;
        }

        public ReloadEventArgs() : this(ObjectSelectionListType.ObjectsSelected)
        {
        }
        #endregion

        #region Public Properties
        public ObjectSelectionListType ObjectListType { get; protected set; }
        #endregion
    }
}
