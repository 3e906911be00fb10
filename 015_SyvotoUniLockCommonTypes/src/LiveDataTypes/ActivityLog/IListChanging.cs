using System;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    /// <summary>
    /// A log list that tells its views before it changes, with how fast it has been changing, so
    /// a view can save its position and slow down under high load.
    /// </summary>
    public interface IListChanging
    {
        event EventHandler<ListChangingEventArgs> ListChanging;
    }

    public class ListChangingEventArgs : EventArgs
    {
        public ListChangingEventArgs(long meanListChangesPerSecond)
        {
            MeanListChangesPerSecond = meanListChangesPerSecond;
        }

        public long MeanListChangesPerSecond { get; private set; }
    }
}
