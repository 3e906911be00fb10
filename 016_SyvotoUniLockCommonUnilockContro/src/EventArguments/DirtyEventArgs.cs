using System;

namespace Syvoto.UniLock.Common.UnilockControls.EventArguments
{
    /// <summary>
    /// Container for "dirty-event" - data.
    /// </summary>
    public class DirtyEventArgs : EventArgs
    {
        /// <summary>
        /// Gets whether something is dirty(changed)
        /// </summary>
        public bool Dirty { get; protected set; }
        /// <summary>
        /// Default constructor
        /// </summary>
        public DirtyEventArgs(bool dirty)
        {
            // Setters are protected, so only the constructors or a subclass set the value.
            Dirty = dirty;
        }

        /// <summary>
        /// Constructor that defaults to false
        /// </summary>
        public DirtyEventArgs()
            : this(false)
        { }
    }
}
