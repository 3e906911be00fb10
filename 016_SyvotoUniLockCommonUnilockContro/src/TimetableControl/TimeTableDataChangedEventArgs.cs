/*
 * Event data holding a NoOfData count and an IsDirty flag.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    public class TimeTableDataChangedEventArgs : EventArgs
    {
        public int NoOfData;
        public bool IsDirty;
    }
}
