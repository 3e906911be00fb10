namespace Syvoto.UniLock.Common.UnilockControls.ApplicationIdle {

    /// <summary>
    /// Window message IDs that count as user activity for idle detection. Messages not listed here,
    /// such as WM_CHAR, never reset the idle state.
    /// </summary>
    public enum ActivityMessages {
        /// <summary>
        /// Non-client area (title bar, border) mouse messages, 0x00A0 to 0x00A9.
        /// </summary>
        WM_NCMOUSEMOVE   = 0x00A0,
        WM_NCLBUTTONDOWN = 0x00A1,
        WM_NCLBUTTONUP   = 0x00A2,
        WM_NCLBUTTONDBLCLK = 0x00A3,
        WM_NCRBUTTONDOWN = 0x00A4,
        WM_NCRBUTTONUP   = 0x00A5,
        WM_NCRBUTTONDBLCLK = 0x00A6,
        WM_NCMBUTTONDOWN = 0x00A7,
        WM_NCMBUTTONUP   = 0x00A8,
        WM_NCMBUTTONDBLCLK = 0x00A9,
        /// <summary>
        /// Keyboard messages. The SYS variants cover Alt key combinations.
        /// </summary>
        WM_KEYDOWN = 0x100,
        WM_KEYUP = 0x0101,     //low-level keyboard events
        WM_SYSKEYDOWN = 0x0104,
        WM_SYSKEYUP = 0x0105,          
        /// <summary>
        /// Client-area mouse messages, 0x0200 to 0x020A.
        /// </summary>
        WM_MOUSEMOVE = 0x200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_LBUTTONDBLCLK = 0x0203,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
        WM_RBUTTONDBLCLK = 0x0206,
        WM_MBUTTONDOWN = 0x0207,
        WM_MBUTTONUP = 0x0208,
        WM_MBUTTONDBLCLK = 0x0209,
        WM_MOUSEWHEEL = 0x020A // low-level mouse events
    }
}
/*
The ActivityMessages constant defines which Windows messages will be monitored to 
determine the current activity of the application. In this scenario, 
the previously defined constants are being used for keyboard and mouse events 
(WM_KEYDOWN, WM_KEYUP, WM_SYSKEYDOWN, WM_SYSKEYUP therefore being the 
keyboard-based events and WM_MOUSEMOVE, WM_LBUTTONDOWN, WM_LBUTTONUP, 
WM_LBUTTONDBLCLK, WM_RBUTTONDOWN, WM_RBUTTONUP, 
WM_RBUTTONDBLCLK, WM_MBUTTONDOWN, WM_MBUTTONUP,WM_MBUTTONDBLCLK 
and WM_MOUSEWHEEL being the mouse ones).
 */
