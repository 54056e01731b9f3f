/*
 * Shows notification windows through one shared instance. Callers get it from GetInstance, then
 * call NotifyPopup for a titled warning popup or NotifyMessages for a list window titled
 * "Messages". Both methods build the same background, border and font brushes. Both hand window
 * creation to InvokeIfRequired on the current thread's dispatcher at Normal priority.
 */
using System.Windows;
using FENTATIA.UI.Windows.Notifications;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Extensions;
using System.Windows.Media;

namespace FENTATIA.UI.Helpers
{
    public class NotificationHelper
    {
        private static readonly NotificationHelper _notification;

        /// <summary>
        /// Runs once, before the type is first used, so GetInstance always returns the object
        /// created here.
        /// </summary>
        static NotificationHelper()
        {
            if (_notification == null)
                _notification = new NotificationHelper();
        }
        public static NotificationHelper GetInstance()
        {
            return _notification;
        }
        public void NotifyPopup(string title , string message) 
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeIfRequired(() =>
            {
                // The gradient runs at 90 degrees, top to bottom. These three brushes are repeated
                // in NotifyMessages, so a style change must be made in both places.
                var notificationBackground = new LinearGradientBrush(Color.FromRgb(142, 200, 255), Color.FromRgb(229, 229, 229), 90);
                var notificationBorderBrush = new SolidColorBrush(Color.FromRgb(9, 74, 135));
                var notificationFontBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));

                // Every popup from this method uses the Warning type; the caller sets only the
                // title and message.
                new NotificationsPopup(title, message, NotificationsPopup.NotificationType.Warning)
                {
                    Background = notificationBackground,
                    BorderBrush = notificationBorderBrush,
                    FontColor = notificationFontBrush
                }.Show();
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }
        public void NotifyMessages()
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeIfRequired(() =>
            {
                var notificationBackground = new LinearGradientBrush(Color.FromRgb(142, 200, 255), Color.FromRgb(229, 229, 229), 90);
                var notificationBorderBrush = new SolidColorBrush(Color.FromRgb(9, 74, 135));
                var notificationFontBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));

                new NotificationList("Messages")
                {
                    Background = notificationBackground,
                    BorderBrush = notificationBorderBrush,
                    FontColor = notificationFontBrush
                }.Show();
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }
    }
}
