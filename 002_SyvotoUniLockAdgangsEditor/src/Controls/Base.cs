namespace Syvoto.UniLock.AdgangsEditor.Controls
{
    using System;
    using Syvoto.UniLock.Common.UnilockControls.EventArguments;

    /// <summary>
    /// Contract for view which can jump to other objects.
    /// </summary>
    public interface IJumpToObject
    {
        /// <summary>
        /// JumpToObject event.
        /// </summary>
        event EventHandler<ObjectIdEventArgs> JumpToObject;
    }

    /// <summary>
    /// Contract for view clearing.
    /// </summary>
    public interface IViewClear
    {
        /// <summary>
        /// Clear view.
        /// </summary>
        void Clear();
    }

    /// <summary>
    /// Contract for view closing.
    /// </summary>
    public interface IViewClosing
    {
        /// <summary>
        /// Closing view.
        /// </summary>
        void Closing();
    }

    /// <summary>
    /// Contract for views containing a dirty marker.
    /// </summary>
    public interface IViewDirty
    {
        /// <summary>
        /// Gets if the view is dirty.
        /// </summary>
        bool IsDirty { get; }
    }

    /// <summary>
    /// Contract for views containing a population marker.
    /// </summary>
    public interface IViewPopulate
    {
        /// <summary>
        /// Gets if the view is populating.
        /// </summary>
        bool IsPopulating { get; }
    }

    /// <summary>
    /// Contract for views which can be reset.
    /// </summary>
    public interface IViewReset
    {
        /// <summary>
        /// Resets view.
        /// </summary>
        void Reset();
    }
}
