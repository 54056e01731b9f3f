/*
 * Code-behind for a DevExpress window that forwards a function to its view model. BindFunction
 * needs a LiveEditorBaseViewModel already set as DataContext.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorCorridorLight
{
    using DevExpress.Xpf.Core;
    using System.Windows;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

    /// <summary>
    /// Logica di interazione per LiveEditorCorridorLightUc.xaml
    /// </summary>
    public partial class LiveEditorCorridorLightUc : DXWindow
    {
        public LiveEditorCorridorLightUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext holds any other type.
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
