using System;
using System.Drawing;

namespace Syvoto.UniLock.Common.UnilockControls.EventArguments
{
    /// <summary>
    /// Container for MinimumSize - event
    /// </summary>
    public class MinimumSizeEventArgs : EventArgs
    {
        /// <summary>
        /// Default constructor for MinimumSizeEventArgs
        /// </summary>
        public MinimumSizeEventArgs(Size minimumSize)
        {
            // The parameterless overload passes an empty Size, which is 0 by 0.
            MinimumSize = minimumSize;
        }

        /// <summary>
        /// Constructor that defaults to empty Size.
        /// </summary>
        public MinimumSizeEventArgs()
            : this(new Size())
        { }

        /// <summary>
        /// Gets the event-objects minimumSize
        /// </summary>
        public Size MinimumSize { get; protected set; }
    }
}
