/*
 * Builds a small top-most window, kept off the taskbar, whose content is a one-pixel border around
 * a bold title and a wrapped message. After construction the caller colors the title, the border
 * and the background through three properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FENTATIA.UI.Windows.Notifications
{
    /// <summary>
    /// Small top-most notice with a title and a message, as NotificationHelper.NotifyPopup shows it;
    /// NotificationList takes its NotificationType.
    /// </summary>
    public class NotificationsPopup : Window
    {
        public enum NotificationType
        {
            Error,
            Information,
            Warning
        }

        private readonly Border _border = new Border { BorderThickness = new Thickness(1) };
        private readonly TextBlock _title = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(6) };

        public NotificationsPopup(string title, string message, NotificationType notificationType)
        {
            // The window caption shows the enum name, such as Warning, while the title argument
            // goes into the bold text block.
            Title = notificationType.ToString();
            SizeToContent = SizeToContent.WidthAndHeight;
            Topmost = true;
            ShowInTaskbar = false;
            _title.Text = title;
            var panel = new StackPanel();
            panel.Children.Add(_title);
            // Wrapping with a MaxWidth of 400 makes a long message grow the window downward
            // instead of sideways.
            panel.Children.Add(new TextBlock { Text = message, Margin = new Thickness(6), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            _border.Child = panel;
            Content = _border;
        }

        /// <summary>
        /// Only the title's foreground changes; the message text keeps its default color.
        /// </summary>
        public Brush FontColor
        {
            get { return _title.Foreground; }
            set { _title.Foreground = value; }
        }

        /// <summary>
        /// The new keyword hides Window.BorderBrush and Background. Set through a
        /// NotificationsPopup reference, they color the inner border; set through a Window
        /// reference, they set the window's own property instead.
        /// </summary>
        public new Brush BorderBrush
        {
            get { return _border.BorderBrush; }
            set { _border.BorderBrush = value; }
        }

        public new Brush Background
        {
            get { return _border.Background; }
            set { _border.Background = value; }
        }
    }
}
