using System;

namespace Syvoto.SharedLibrary.WinControlsExtensions
{
    /// <summary>
    /// ListView extended styles (LVS_EX_*).
    /// </summary>
    [Flags]
    public enum ListViewExtendedStyles
    {
        BorderSelect = 0x00008000,
        DoubleBuffer = 0x00010000
    }
}
