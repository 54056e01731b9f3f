/*
 * Shows a title-only notification window, optionally with an error, information or warning icon,
 * and stacks it in the bottom-right corner of the work area above other visible windows of the
 * same type name. Every public constructor ends in the title constructor, which loads the XAML,
 * sets the title and subscribes to the main window's Closing event. Show must run after
 * construction: it displays the window, makes the main window its owner, positions it and then
 * gives keyboard focus back to the element that had it. Clicking the image raises ClosedByUser and
 * closes the window, and a finished animation closes it unless the pointer is over it; when the
 * main window closes, all windows of this type name close too.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Documents;

namespace FENTATIA.UI.Windows.Notifications
{
    /// <summary>
    /// Interaction logic for NotificationList.xaml
    /// </summary>
    public partial class NotificationList : Window
    {
        #region Properties
        /// <summary>
        /// Other instances are recognised by their simple type name, so a derived class with a
        /// different name is neither stacked against nor closed.
        /// </summary>
        private readonly string name = typeof(NotificationList).Name;
        /// <summary>
        /// Guards the read-then-set of Left and Top in AdjustWindows.
        /// </summary>
        private volatile object lockObject = new object();

        /// <summary>
        /// The color of the font in the window.
        /// </summary>
        public Brush FontColor
        {
            // Only the title text box is affected, not other text in the window.
            get { return TextBoxTitle.Foreground; }
            set { TextBoxTitle.Foreground = value; }
        }

        /// <summary>
        /// Gets or sets the brush using to draw the border in the Notification Window
        /// </summary>
        public Brush BorderBrush
        {
            // Hides the inherited BorderBrush and works on the inner border element instead.
            get { return borderBackground.BorderBrush; }
            set { borderBackground.BorderBrush = value; }
        }

        /// <summary>
        /// Gets or sets the background brush using in the notification window
        /// </summary>
        public Brush Background
        {
            // Hides the inherited Background, so setting it colours the inner border rather than
            // the window itself.
            get { return borderBackground.Background; }
            set { borderBackground.Background = value; }
        }
        /// <summary>
        /// Gets or sets the object for the event raised when the hyperlink is clicked.
        /// </summary>
        public object HyperlinkObjectForRaisedEvent { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes an instance of the <see cref="NotificationList"/> class.
        /// </summary>
        public NotificationList(string title, string text, NotificationsPopup.NotificationType notificationType)
            : this(title, notificationType)
        {

        }

        /// <summary>
        /// Chains through the text constructor, which sets the type icon, then stores the object.
        /// </summary>
        public NotificationList(string title, string text, string hyperlinkText, NotificationsPopup.NotificationType notificationType, object hyperlinkObjectForRaisedEvent = null)
            : this(title, text, notificationType)
        {
            HyperlinkObjectForRaisedEvent = hyperlinkObjectForRaisedEvent;
        }


        /// <summary>
        /// Chains only to the title constructor, so this class assigns no source to imgType.
        /// </summary>
        public NotificationList(string title, List<Inline> textInlines, string hyperlinkText, ImageSource imageSource, object hyperlinkObjectForRaisedEvent = null)
            : this(title)
        {

            HyperlinkObjectForRaisedEvent = hyperlinkObjectForRaisedEvent;
        }

        public NotificationList(string title, List<Inline> textInlines, string hyperlinkText, NotificationsPopup.NotificationType notificationType, object hyperlinkObjectForRaisedEvent = null)
            : this(title, notificationType)
        {
            HyperlinkObjectForRaisedEvent = hyperlinkObjectForRaisedEvent;
        }

        public NotificationList(string title, string text, string hyperlinkText, System.Drawing.Bitmap imageSource, object hyperlinkObjectForRaisedEvent = null)
            : this(title)
        {

            HyperlinkObjectForRaisedEvent = hyperlinkObjectForRaisedEvent;
        }

        public NotificationList(string title, string text, ImageSource imageSource)
            : this(title)
        {

        }


        public NotificationList(string title, string text, string hyperlinkText, ImageSource imageSource, object hyperlinkObjectForRaisedEvent = null)
            : this(title)
        {
            HyperlinkObjectForRaisedEvent = hyperlinkObjectForRaisedEvent;
        }

        /// <summary>
        /// Picks the icon by type, for example Warning loads warning.png from the packed resources.
        /// </summary>
        private NotificationList(string title, NotificationsPopup.NotificationType notificationType)
            : this(title)
        {
            switch (notificationType)
            {
                case NotificationsPopup.NotificationType.Error:
                    imgType.Source = new BitmapImage(new Uri(@"pack://application:,,,/UWP.UI;component/Resources/error.png", UriKind.RelativeOrAbsolute));
                    break;
                case NotificationsPopup.NotificationType.Information:
                    imgType.Source = new BitmapImage(new Uri(@"pack://application:,,,/UWP.UI;component/Resources/esclamation_mark.png", UriKind.RelativeOrAbsolute));
                    break;
                case NotificationsPopup.NotificationType.Warning:
                    imgType.Source = new BitmapImage(new Uri(@"pack://application:,,,/UWP.UI;component/Resources/warning.png", UriKind.RelativeOrAbsolute));
                    break;
                default:
                    // Any value other than the three handled ones ends construction with this
                    // exception.
                    throw new ArgumentOutOfRangeException("notificationType");
            }
        }

        /// <summary>
        /// InitializeComponent must come first because the named elements used below are created by
        /// it; Application.Current.MainWindow must already exist for the subscription.
        /// </summary>
        public NotificationList(string title)
        {
            this.InitializeComponent();
            // Removed again in NotificationWindowClosed.
            Application.Current.MainWindow.Closing += MainWindowClosing;
            TextBoxTitle.Text = title;
        }
        #endregion
        /// <summary>
        ///   Gets raised when <see cref="NotificationList"/> is closed by user.
        /// </summary>
        public event EventHandler<EventArgs> ClosedByUser;

        #region Behavior
        /// <summary>
        /// Shows the notification window.
        /// </summary>
        public new void Show()
        {

            // Showing activates this window, which can take keyboard focus, so the focused element
            // is captured first and restored at the end.
            var currentInputElement = Keyboard.FocusedElement;

            Topmost = true;

            // ActualWidth and ActualHeight are only laid out once the window is shown, which is
            // why AdjustWindows runs after this call.
            base.Show();
            Owner = Application.Current.MainWindow;
            Closed += NotificationWindowClosed;
            AdjustWindows();

            if (currentInputElement != null)
            {
                // Keyboard.Focus does not move focus to an element that is not focusable, so this
                // is set first.
                currentInputElement.Focusable = true;
                Keyboard.Focus(currentInputElement);
            }
        }

        public new void ShowDialog()
        {

        }
        #endregion

        /// <summary>
        /// Raises the <see cref="ClosedByUser"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnClosedByUser(EventArgs e)
        {
            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a null invocation.
            var handler = ClosedByUser;
            if (handler != null)
                handler(this, e);
        }

        private void ButtonViewClick(object sender, RoutedEventArgs e)
        {

        }

        private void DoubleAnimationCompleted(object sender, EventArgs e)
        {
            // A hovered notification stays open after its animation ends.
            if (!IsMouseOver)
            {
                Close();
            }
        }

        private void ImageMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Raised before Close so handlers still see the window open.
            OnClosedByUser(new EventArgs());

            Close();
        }

        private void NotificationWindowClosed(object sender, EventArgs e)
        {
            Application.Current.MainWindow.Closing -= MainWindowClosing;
        }

        /// <summary>
        /// Puts this window in the bottom-right corner of the work area, above the other open lists.
        /// </summary>
        private void AdjustWindows()
        {
            lock (lockObject)
            {
                // Example: work area bottom 1040, another visible list at Top 900, this
                // ActualHeight 140 and ActualWidth 300 on a 1920-wide area give Top 760 and Left
                // 1620.
                double top = SystemParameters.WorkArea.Bottom;
                foreach (Window item in Application.Current.Windows)
                {
                    // The window itself and hidden lists are skipped, so only visible lists push
                    // this one upward.
                    if (item != this && item.GetType().Name.Equals(name) && item.IsVisible)
                        top = Math.Min(top, item.Top);
                }
                Left = SystemParameters.WorkArea.Right - ActualWidth;
                Top = top - ActualHeight;
            }
        }

        private void MainWindowClosing(object sender, CancelEventArgs e)
        {
            // Each closed window unsubscribes in NotificationWindowClosed, which does not affect
            // this raise because the handler list in use was captured when the event fired.
            foreach (Window item in Application.Current.Windows)
            {
                if (item.GetType().Name.Equals(name))
                {
                    item.Close();
                }
            }
        }


    }
}
