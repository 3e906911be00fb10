/*
 * Holds the handle, title text and window class name of one window as WindowsEnumerator records
 * it; the setters are internal, so code outside this assembly can only read the values.
 */
using System;

namespace Syvoto.SharedLibrary.Win32
{
    public sealed class EnumWindowInfo
    {
        #region Constructor
        public EnumWindowInfo()
        {
            Handle = IntPtr.Zero;
            Title = null;
            ClassName = null;
        }
        #endregion Constructor
        #region Public Properties
        public IntPtr Handle
        {
            get;
            internal set;
        }

        public string Title
        {
            get;
            internal set;
        }

        public string ClassName
        {
            get;
            internal set;
        }
        #endregion Public Properties
    }
}
