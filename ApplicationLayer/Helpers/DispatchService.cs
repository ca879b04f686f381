using System;
using System.Windows;
using System.Windows.Threading;

namespace PrilaDex.JPK.ApplicationLayer.Helpers
{
    public static class DispatchService
    {
        /// <summary>
        /// Runs the action on the WPF application's dispatcher; directly when there is no
        /// application or the caller is already on its thread.
        /// </summary>
        public static void Invoke(Action action)
        {
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
