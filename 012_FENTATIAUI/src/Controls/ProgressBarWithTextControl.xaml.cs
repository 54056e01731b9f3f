/*
 * A WPF user control whose only state is the string dependency property ProgressValue, which can
 * be set in XAML or through a binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for ProgressBarWithTextControl.xaml
    /// </summary>
    public partial class ProgressBarWithTextControl : UserControl
    {
        public static readonly DependencyProperty ProgressValueProperty =
                 DependencyProperty.Register(
                      "ProgressValue",
                      typeof(string),
                      typeof(ProgressBarWithTextControl), new UIPropertyMetadata(new PropertyChangedCallback(OnProgressValueChanged))
                 );

        /// <summary>
        /// No work is done on change, so a new value only takes effect through what the XAML binds
        /// to it.
        /// </summary>
        private static void OnProgressValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public ProgressBarWithTextControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The wrapper only calls GetValue and SetValue, because WPF bindings set the dependency
        /// property directly and skip this wrapper.
        /// </summary>
        public string ProgressValue
        {
            get
            {
                return (string)GetValue(ProgressValueProperty);
            }
            set
            {
                SetValue(ProgressValueProperty, value);
            }
        }
    }
}
