/*
 * Mirrors the control's Label dependency property into the PropertyLocalViewModel held as
 * grdMain's DataContext, and mirrors view model changes back. Each direction fires at most once
 * per change, because the view model ignores a value equal to its current one.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for PropertyLocal.xaml
    /// </summary>
    public partial class PropertyLocal : UserControl
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(
                "Label",
                typeof(string),
                typeof(PropertyLocal),
                new PropertyMetadata("", OnLabelChanged));

        public PropertyLocal()
        {
            InitializeComponent();

            // Runs after InitializeComponent so that grdMain and its DataContext already exist
            // when the handler is attached.
            GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Evaluates to null if the grid's DataContext is not a PropertyLocalViewModel.
        /// </summary>
        protected PropertyLocalViewModel GridViewModel => grdMain.DataContext as PropertyLocalViewModel;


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
            var control = d as PropertyLocal;
            // If the value equals what the view model holds, it returns early and no
            // PropertyChanged comes back.
            control!.GridViewModel.Label = (string)e.NewValue;
        }
    }
}
