using System;
using System.Windows;
using System.Windows.Threading;

namespace WebAPITestClient.HelperClasses.ViewSpecific
{
    /// <summary>
    /// Runs actions on the UI thread: directly when already on it (or when no dispatcher was set),
    /// else through the dispatcher.
    /// </summary>
    public static class Execute
    {
        private static Dispatcher s_Dispatcher;

        public static void InitializeWithDispatcher()
        {
            s_Dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
        }

        public static void OnUIThread(Action action)
        {
            if (s_Dispatcher == null || s_Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                s_Dispatcher.Invoke(action);
            }
        }
    }
}
