using System;
using System.Windows;
using System.Windows.Threading;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// Runs an action on the interface thread.
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Runs the action on the interface thread and waits for it.
        /// </summary>
        public static void LaunchDispatcherAction(Action Action)
        {
            LaunchDispatcherAction(Action, false);
        }

        /// <summary>
        /// Runs the action on the interface thread; when Async is true it is queued and this call
        /// returns at once. Without an application the action runs on the calling thread.
        /// </summary>
        public static void LaunchDispatcherAction(Action Action, bool Async)
        {
            Dispatcher UIDispatcher = Application.Current != null ? Application.Current.Dispatcher : null;
            if (UIDispatcher == null || UIDispatcher.HasShutdownStarted)
                Action();
            else if (Async)
                UIDispatcher.BeginInvoke(Action, DispatcherPriority.Background);
            else if (UIDispatcher.CheckAccess())
                Action();
            else
                UIDispatcher.Invoke(Action);
        }

        /// <summary>
        /// Runs the action with its argument on the interface thread and waits for it.
        /// </summary>
        public static void LaunchDispatcherAction<T>(Action<T> Action, T Arg)
        {
            LaunchDispatcherAction(() => Action(Arg), false);
        }
    }
}
