/*
 * DevExpress window that hosts the live editor. BindFunction passes the function to the
 * LiveEditorBaseViewModel set as its DataContext, so that DataContext must be set first.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.LiveEditor
{
    /// <summary>
    /// Interaction logic for LiveEditorUc.xaml
    /// </summary>
    public partial class LiveEditorUc : DXWindow
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null when DataContext is unset or of another type, and BindFunction dereferences
        /// it directly.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }
}
