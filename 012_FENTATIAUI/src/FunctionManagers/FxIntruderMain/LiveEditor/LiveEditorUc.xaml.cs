/*
 * Live editor window that passes a function to its DataContext view model for editing.
 */
namespace FENTATIA.UI.FunctionManagers.FxIntruderMain.LiveEditor
{
    using DevExpress.Xpf.Core;
    using System.Windows.Markup;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

    public partial class LiveEditorUc : DXWindow, IComponentConnector
    {
        public LiveEditorUc()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is unset or is not a LiveEditorBaseViewModel.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => this.DataContext as LiveEditorBaseViewModel;
        
        /// <summary>
        /// Set the DataContext first; otherwise ViewModel is null and this call throws.
        /// </summary>
        public void BindFunction(FnBase fun) => this.ViewModel.BindFunction(fun);
    }
}
