using System;
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Runs a method on the thread that owns a control (synchronously), so it may be called from
    /// any thread. Without a control, or when already on its thread, the method runs directly; a
    /// control that is disposed or has no window handle yet gets nothing run on it.
    /// </summary>
    public static class SafeInvoker
    {
        public static void Call(Action method, Control control = null, params object[] args)
        {
            if (method == null)
            {
                return;
            }

            if (control == null || !control.InvokeRequired)
            {
                if (control != null && control.IsDisposed)
                {
                    return;
                }

                method();
                return;
            }

            if (control.IsDisposed || control.Disposing || !control.IsHandleCreated)
            {
                return;
            }

            control.Invoke(method);
        }

        /// <summary>
        /// Runs a delegate with the given arguments the same way.
        /// </summary>
        public static void Call(Delegate method, Control control, params object[] args)
        {
            if (method == null)
            {
                return;
            }

            if (control == null || !control.InvokeRequired)
            {
                if (control != null && control.IsDisposed)
                {
                    return;
                }

                method.DynamicInvoke(args);
                return;
            }

            if (control.IsDisposed || control.Disposing || !control.IsHandleCreated)
            {
                return;
            }

            control.Invoke(method, args);
        }

        /// <summary>
        /// Runs a method taking one argument the same way.
        /// </summary>
        public static void Call<T>(this Action<T> method, Control control, T arg)
        {
            Call((Delegate)method, control, arg);
        }

        /// <summary>
        /// Runs the method on the control's own thread, as Call does.
        /// </summary>
        public static void SafeInvoke(this Control control, Action method)
        {
            Call(method, control);
        }
    }
}
