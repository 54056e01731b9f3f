using System;
using System.Windows;
using System.Windows.Threading;

namespace FENTATIA.UI.Extensions
{
    public static class WPFControlThreadingExtensions
    {
        /// <summary>
        /// Runs dotIt synchronously in every case. From another thread it blocks until the
        /// dispatcher thread has run it at the given priority; on the dispatcher thread the
        /// priority is ignored.
        /// </summary>
        public static void InvokeIfRequired(this System.Windows.Threading.Dispatcher disp, Action dotIt, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            // Invoke delegate in thread, if calling thread is not the control's thread
            if (disp.Thread != System.Threading.Thread.CurrentThread)
            {
                disp.Invoke(priority, dotIt);
            }
            // Invoke delegate normally, if calling thread is the control's thread
            else
                dotIt();
        }

        /// <summary>
        /// Before an Application exists, or after Application.Current is gone, the action is
        /// skipped silently instead of throwing.
        /// </summary>
        public static void InvokeIfNotNullAndRequired(this Application app, Action dotIt, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            if (app == null)
                return;
            // Invoke delegate in thread, if calling thread is not the control's thread
            InvokeIfRequired(app.Dispatcher, dotIt, priority);
        }
    }
}
