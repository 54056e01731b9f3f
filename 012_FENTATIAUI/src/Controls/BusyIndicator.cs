/*
 * Shows a centred overlay message while IsBusy is true and collapses otherwise. Construction and
 * every property change rebuild both the visibility and the content from the current values.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Covers its area with a message (BusyContent, BusyContentWidth wide) while IsBusy is set, and
    /// is hidden otherwise.
    /// </summary>
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(BusyIndicator),
            new PropertyMetadata(false, (d, e) => ((BusyIndicator)d).Update()));

        public static readonly DependencyProperty BusyContentProperty = DependencyProperty.Register(nameof(BusyContent), typeof(object), typeof(BusyIndicator),
            new PropertyMetadata(null, (d, e) => ((BusyIndicator)d).Update()));

        /// <summary>
        /// NaN is the default so the presenter's Width stays automatic and sizes to its content. A
        /// number fixes it: 200 gives a centred block 200 units wide.
        /// </summary>
        public static readonly DependencyProperty BusyContentWidthProperty = DependencyProperty.Register(nameof(BusyContentWidth), typeof(double), typeof(BusyIndicator),
            new PropertyMetadata(double.NaN, (d, e) => ((BusyIndicator)d).Update()));

        public BusyIndicator()
        {
            // Property callbacks do not fire for default values. Without this call the control
            // would start visible with empty content even though IsBusy is false.
            Update();
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public object BusyContent
        {
            get => GetValue(BusyContentProperty);
            set => SetValue(BusyContentProperty, value);
        }

        public double BusyContentWidth
        {
            get => (double)GetValue(BusyContentWidthProperty);
            set => SetValue(BusyContentWidthProperty, value);
        }

        private void Update()
        {
            Visibility = IsBusy ? Visibility.Visible : Visibility.Collapsed;
            // A new presenter replaces Content on every update, so anything assigned to Content
            // directly is lost at the next property change.
            Content = new ContentPresenter { Content = BusyContent, Width = BusyContentWidth, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }
    }
}
