using System;

namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources
{
    public delegate void ResumingUpdateEventHandler(object sender, EventArgs e);

    public delegate void ResumedUpdateEventHandler(object sender, EventArgs e);

    public delegate void RowUpdatedEventHandler<T>(object sender, RowUpdatedEventArgs<T> e);

    /// <summary>
    /// A binding source whose list updates can be suspended and resumed, and that reports single
    /// row updates.
    /// </summary>
    public interface IAdvancedBindingSource<T>
    {
        event ResumingUpdateEventHandler ResumingUpdate;
        event ResumedUpdateEventHandler ResumedUpdate;
        event RowUpdatedEventHandler<T> RowUpdated;

        bool SuspendedUpdate { get; }

        void SetPosition(int position);
        void SuspendUpdate();
        void ResumeUpdate(bool metadataChanged = false, int? position = null);
        void NotifyRowUpdated(T data);
    }
}
