/*
 * Keeps the StateContent dependency property and the StateContent of the view model in grdMain's
 * DataContext in step both ways. A binding that sets the property pushes the new value into the
 * view model, and a StateContent change raised by the view model is copied back onto the property.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor
{
    /// <summary>
    /// Interaction logic for StateEditorUC.xaml
    /// </summary>
    public partial class StateEditorUc : UserControl
    {
        public StateEditorUc()
        {
            InitializeComponent();

            // This must follow InitializeComponent, since ViewModel reads grdMain.DataContext; if
            // that is not a StateEditorViewModel, ViewModel is null and this line throws.
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected StateEditorViewModel ViewModel
        {
            get { return grdMain.DataContext as StateEditorViewModel; }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(StateContent))
                StateContent = ViewModel.StateContent;
        }

        public StateEditorContent StateContent
        {
            get { return (StateEditorContent)GetValue(StateContentProperty); }
            set { SetValue(StateContentProperty, value); }
        }

        public static readonly DependencyProperty StateContentProperty = DependencyProperty.Register(nameof(StateContent), typeof(StateEditorContent), typeof(StateEditorUc), new PropertyMetadata(null, OnStateContentChanged));

        private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as StateEditorUc).ViewModel.StateContent = (StateEditorContent)e.NewValue;
        }
    }
}
