/*
 * Code-behind for a DevExpress window that hands a function to its view model. A
 * LiveEditorBaseViewModel must be the DataContext before BindFunction runs.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorEnergySave
{
    using DevExpress.Xpf.Core;
    using System.Windows;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

    /// <summary>
    /// Logica di interazione per LiveEditorEnergySaveUc.xaml
    /// </summary>
    public partial class LiveEditorEnergySaveUc : DXWindow
    {
        public LiveEditorEnergySaveUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is not that type.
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
