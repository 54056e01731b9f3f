/*
 * Keeps the control's StateContent dependency property in step with the StateContent of the view
 * model held in grdMain's DataContext, copying changes in both directions. The constructor
 * subscribes to that view model right after InitializeComponent, so the grid must already have a
 * StateEditorViewModel as its DataContext at that point.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals;

namespace FENTATIA.UI.Controls.LogComponents.StateEditor
{
    public partial class StateEditorUc : UserControl
    {
        public static readonly DependencyProperty StateContentProperty = DependencyProperty.Register("StateContent", typeof(StateEditorContent), typeof(StateEditorUc), new UIPropertyMetadata(null, OnStateContentChanged));

        public StateEditorUc()
        {
            InitializeComponent();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        protected StateEditorViewModel ViewModel
        {
            get
            {
                return this.grdMain.DataContext as StateEditorViewModel;
            }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StateContent")
                StateContent = ViewModel.StateContent;
        }

        public StateEditorContent StateContent
        {
            get { return (StateEditorContent)GetValue(StateContentProperty); }
            set { SetValue(StateContentProperty, value); }
        }

        /// <summary>
        /// Pushes each new value into the view model. When the view model's change notification
        /// sets the same value back, WPF raises no change callback, so the copying stops there.
        /// </summary>
        static private void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as StateEditorUc).ViewModel.StateContent = (StateEditorContent)e.NewValue;
        }
    }
}
