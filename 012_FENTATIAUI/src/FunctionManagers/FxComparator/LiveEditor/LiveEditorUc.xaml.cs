/*
 * Window code-behind that passes a function to the live-editor view model held in its DataContext.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.LiveEditor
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

        public FENTATIA.UI.FunctionManagers.BaseLiveEditor.LiveEditorBaseViewModel ViewModel => DataContext as FENTATIA.UI.FunctionManagers.BaseLiveEditor.LiveEditorBaseViewModel;
        /// <summary>
        /// DataContext must already be a LiveEditorBaseViewModel, or ViewModel is null and this
        /// call throws.
        /// </summary>
        public void BindFunction(Model.Core.Functions.FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }

    }
}
