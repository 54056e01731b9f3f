using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.Windows.ProfileEditor
{
    public partial class ProfileEditorUc : DevExpress.Xpf.Core.DXWindow
    {
        public ProfileEditorUc()
        {
            InitializeComponent();
            // Save and Close set IsDone: the editor closes, and its Closed event runs ExitCmd.
            ((ProfileEditorViewModel)DataContext).PropertyChanged += (s, e) => { if (e.PropertyName == nameof(ProfileEditorViewModel.IsDone)) Close(); };
        }

        /// <summary>
        /// Null when the DataContext is not a LiveEditorBaseViewModel. BindFunction then throws, so
        /// the DataContext must be set before binding.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        public void BindFunction(Model.Core.Functions.FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }
}
