/*
 * Keeps the control's Label dependency property and the Label of its grid's PropertyBasicViewModel
 * in step in both directions. Outside writes go to the view model, and view model changes come
 * back into the property. The view model skips equal values, which ends each round trip.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for PropertyBasic.xaml
    /// </summary>
    public partial class PropertyBasic : UserControl
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(
                "Label",
                typeof(string),
                typeof(PropertyBasic),
                new PropertyMetadata("", OnLabelChanged));

        public PropertyBasic()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because grdMain.DataContext is created by
            // the XAML.
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Yields null when the grid's DataContext is a different type or is not set.
        /// </summary>
        protected PropertyBasicViewModel GridViewModel => grdMain.DataContext as PropertyBasicViewModel;


        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PropertyBasicViewModel.Label))
            {
                Label = GridViewModel.Label;
            }
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as PropertyBasic;
            // Writing an unchanged value makes the view model return early, so it raises no event
            // back to this control.
            control!.GridViewModel.Label = (string)e.NewValue;
        }
    }
}
