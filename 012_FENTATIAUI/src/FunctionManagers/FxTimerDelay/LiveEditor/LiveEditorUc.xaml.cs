/*
 * Code-behind for the timer-delay live editor window, which hands the function it is given to the
 * view model in its DataContext.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxTimerDelay.LiveEditor
{
    public partial class LiveEditorUc : DXWindow
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        /// <summary>
        /// The DataContext must already be a LiveEditorBaseViewModel; otherwise ViewModel is null
        /// and this call throws.
        /// </summary>
        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }
}
