/*
 * Code-behind for a DevExpress window that passes a function on to its view model. The DataContext
 * must hold a LiveEditorBaseViewModel before BindFunction is called.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorBasic
{
    using DevExpress.Xpf.Core;
    using System.Windows;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

    /// <summary>
    /// Logica di interazione per LiveEditorBasicUc.xaml
    /// </summary>
    public partial class LiveEditorBasicUc : DXWindow
    {
        public LiveEditorBasicUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is of another type.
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
