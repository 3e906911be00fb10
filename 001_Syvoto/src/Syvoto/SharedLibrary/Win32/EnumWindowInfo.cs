using System;

namespace Syvoto.SharedLibrary.Win32
{
    /// <summary>
    /// Class: Enumerated Window Information
    /// </summary>
    public sealed class EnumWindowInfo
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public EnumWindowInfo()
        {
            // All fields start empty. Instances filled in by the enumerator always carry non-null
            // strings, because a StringBuilder never yields null.
            Handle = IntPtr.Zero;
            Title = null;
            ClassName = null;
        } // EnumWindowInfo()

        #region Public Properties
        /// <summary>
        /// Gets the Win32 HWND
        /// </summary>
        public IntPtr Handle
        {
            get;
            // Setters are internal so only this assembly can fill in a window description, and
            // callers get a read-only view.
            internal set;
        } // Handle

        /// <summary>
        /// Gets the Window Title
        /// </summary>
        public string Title
        {
            get;
            internal set;
        } // Title

        /// <summary>
        /// Gets the Window Class Name
        /// </summary>
        public string ClassName
        {
            get;
            internal set;
        } // ClassName
        #endregion // Public Properties
    } // EnumWindowInfo
} // Syvoto.SharedLibrary.Win32
