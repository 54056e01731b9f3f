/*
 * Window that passes a function to the live-editor view model in its DataContext.
 */
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.LightEditor
{
    public partial class LiveEditorUc : DevExpress.Xpf.Core.DXWindow
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        public LiveEditorBaseViewModel ViewModel
        {
            get { return this.DataContext as LiveEditorBaseViewModel; }

        }
        public void BindFunction(FENTATIA.Model.Core.Functions.FnBase fun)
        {
            // Throws unless DataContext is already a LiveEditorBaseViewModel, since ViewModel is
            // otherwise null.
            this.ViewModel.BindFunction(fun);
        }
    }
}
