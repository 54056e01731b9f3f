/*
 * Code-behind that keeps a StateContent dependency property in step with the view model held in
 * grdMain's DataContext. When a binding sets the property, the callback pushes the content into
 * the view model. When the view model raises a StateContent change, the value is copied back to
 * the property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitSelector
{
    /// <summary>
    /// Interaction logic for LabelUnitSelectorUc.xaml
    /// </summary>
    public partial class LabelUnitSelectorUc : UserControl
    {
        public LabelUnitSelectorUc()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because the view model comes from grdMain's
            // DataContext, which the XAML sets up. That DataContext is expected to be a
            // LabelUnitSelectorViewModel.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected LabelUnitSelectorViewModel ViewModel
        {
            get { return grdMain.DataContext as LabelUnitSelectorViewModel; }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StateContent")
            {
                StateContent = ViewModel.StateContent;
            }
        }


        public LabelUnitSelectorContent StateContent
        {
            get { return (LabelUnitSelectorContent)GetValue(StateContentProperty); }
            set { SetValue(StateContentProperty, value); }
        }
        public static readonly DependencyProperty StateContentProperty =
            DependencyProperty.Register("StateContent", typeof(LabelUnitSelectorContent), typeof(LabelUnitSelectorUc), new PropertyMetadata(null, OnStateContentChanged));
        /// <summary>
        /// Setting the property to the value it already holds raises no callback, so the round trip
        /// through the view model ends there.
        /// </summary>
        static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as LabelUnitSelectorUc).ViewModel.StateContent = (LabelUnitSelectorContent)e.NewValue;
        }
    }
}
