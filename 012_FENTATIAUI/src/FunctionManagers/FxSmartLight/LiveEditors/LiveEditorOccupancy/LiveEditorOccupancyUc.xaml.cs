/*
 * Code-behind for a DevExpress window that passes a function to its view model. BindFunction
 * expects a LiveEditorBaseViewModel as DataContext.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorOccupancy
{
    using DevExpress.Xpf.Core;
    using System.Windows;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

    /// <summary>
    /// Logica di interazione per LiveEditorOccupancyUc.xaml
    /// </summary>
    public partial class LiveEditorOccupancyUc : DXWindow
    {
        public LiveEditorOccupancyUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is another type.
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
