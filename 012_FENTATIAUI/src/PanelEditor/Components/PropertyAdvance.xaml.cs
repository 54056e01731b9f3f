/*
 * Two-way bridge between the control's Label dependency property and the Label of the
 * PropertyAdvanceViewModel that the XAML sets as grdMain's DataContext. Setting the property from
 * outside writes the view model. A change raised by the view model writes back into the property.
 * The loop stops because the view model ignores a value equal to the one it holds.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for PropertyAdvance.xaml
    /// </summary>
    public partial class PropertyAdvanceUc : UserControl
    {
        
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(
                "Label",
                typeof(string),
                typeof(PropertyAdvanceUc),
                new PropertyMetadata("", OnLabelChanged));

        public PropertyAdvanceUc()
        {
            InitializeComponent();

            // The subscription has to follow InitializeComponent, because grdMain and its
            // DataContext exist only once the XAML has loaded.
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Evaluates to null when grdMain's DataContext is not a PropertyAdvanceViewModel.
        /// </summary>
        protected PropertyAdvanceViewModel GridViewModel => grdMain.DataContext as PropertyAdvanceViewModel;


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
            var control = d as PropertyAdvanceUc;
            // Assigning the same string again makes the view model return early, so no
            // PropertyChanged echoes back.
            control!.GridViewModel.Label = (string)e.NewValue;
        }
    }
}
