/*
 * Window for live editing; BindFunction hands the function to the view model taken from
 * DataContext.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock.LiveEditor
{
    public partial class LiveEditorUc : DevExpress.Xpf.Core.DXWindow
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when DataContext is not a LiveEditorBaseViewModel.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;
        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }
}
