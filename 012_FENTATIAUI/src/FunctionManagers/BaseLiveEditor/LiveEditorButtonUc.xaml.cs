using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.BaseLiveEditor
{
    public partial class LiveEditorButtonUc : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML, and closes the editor's window once its view model
        /// reports the save done (IsDone).
        /// </summary>
        public LiveEditorButtonUc()
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is LiveEditorBaseViewModel vm)
                    vm.PropertyChanged += OnViewModelPropertyChanged;
            };
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(LiveEditorBaseViewModel.IsDone) && ((LiveEditorBaseViewModel)sender).IsDone)
                Window.GetWindow(this)?.Close();
        }
    }
}
