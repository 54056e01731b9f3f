/*
 * Code-behind for a DevExpress window whose only job is forwarding a function to its view model.
 * The DataContext must already be a LiveEditorBaseViewModel.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorCtrlLux
{
    using DevExpress.Xpf.Core;
    using System.Windows;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

    /// <summary>
    /// Logica di interazione per LiveEditorCtrlLuxUc.xaml
    /// </summary>
    public partial class LiveEditorCtrlLuxUc : DXWindow
    {
        public LiveEditorCtrlLuxUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null if the DataContext is some other type.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel
        {
            get { return this.DataContext as LiveEditorBaseViewModel; }
        }

        public void BindFunction(FnBase fun)
        {
            this.ViewModel.BindFunction(fun);
        }
    }
}
