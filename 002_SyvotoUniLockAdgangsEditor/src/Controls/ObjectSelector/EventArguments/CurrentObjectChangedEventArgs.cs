/*
 * Event data naming which list a current-object change concerns; without an argument it is the
 * selected list. The setter is protected, so only constructors and derived classes set it.
 */
using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.EventArguments
{
    public class CurrentObjectChangedEventArgs : EventArgs
    {
        #region Construction
        public CurrentObjectChangedEventArgs(ObjectSelectionListType objectListType)
        {
            this.ObjectListType = objectListType;
        }

        public CurrentObjectChangedEventArgs() : this(ObjectSelectionListType.ObjectsSelected)
        {
        }
        #endregion

        #region Public Properties
        public ObjectSelectionListType ObjectListType { get; protected set; }
        #endregion
    }
}
