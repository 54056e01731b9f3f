/*
 * Window code-behind that hands a function to the live editor view model held in its DataContext.
 */
using FENTATIA.Model.Core.Functions;
using FxBaseViewModel = FENTATIA.UI.FunctionManagers.BaseLiveEditor.LiveEditorBaseViewModel;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.LiveEditor
{
    /// <summary>
    /// LiveEditorUc.xaml 的交互逻辑
    /// </summary>
    public partial class LiveEditorUc : DevExpress.Xpf.Core.DXWindow
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        public FxBaseViewModel ViewModel => DataContext as FxBaseViewModel;

        /// <summary>
        /// DataContext must already be a LiveEditorBaseViewModel; otherwise ViewModel is null and
        /// this call throws.
        /// </summary>
        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }

    }
}
