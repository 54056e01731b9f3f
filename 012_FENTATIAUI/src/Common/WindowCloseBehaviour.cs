using System.Windows;

namespace FENTATIA.UI.Common
{
    /// <summary>
    /// Estensione win close behaviour.
    /// </summary>
    static class WindowCloseBehaviour
    {
        /// <summary>
        /// Proprietà di chiusura.
        /// </summary>
        public static DependencyProperty CloseProperty = DependencyProperty.RegisterAttached("Close", typeof(bool), typeof(WindowCloseBehaviour), new UIPropertyMetadata(false, OnClose));

        /// <summary>
        /// Imposta close.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="value">Il valore.</param>
        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// Eseguito alla chiusura.
        /// </summary>
        /// <param name="sender">Il sender.</param>
        /// <param name="e">L'evento.</param>
        private static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The callback fires only when the value changes, so binding Close to true closes the
            // window once. It must return to false before it can trigger again.
            if (!(e.NewValue is bool bValue))
            {
                return;
            }
            if (bValue != true)
            {
                return;
            }

            Window window = GetWindow(sender);
            if (window == null)
            {
                return;
            }

            window.Close();
        }

        /// <summary>
        /// Ottiene window.
        /// </summary>
        /// <param name="sender">The target.</param>
        /// <returns>Le finestra.</returns>
        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;

            // The target may be the window itself or any element hosted in one. Window.GetWindow
            // returns null when it is in no window, and then nothing is closed.
            if (sender is Window)
            {
                window = (Window)sender;
            }
            if (window == null)
            {
                window = Window.GetWindow(sender);
            }

            return window;
        }
    }
}
