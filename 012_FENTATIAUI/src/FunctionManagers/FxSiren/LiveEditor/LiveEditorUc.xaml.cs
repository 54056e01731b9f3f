/*
 * Code-behind for a DevExpress window that gives a siren function to its live-editor view model,
 * which is read from the DataContext.
 */
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.Model.Core.Functions;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.FunctionManagers.FxSiren.LiveEditor
{
    /// <summary>
    /// Interaction logic for LiveEditorUc.xaml
    /// </summary>
    public partial class LiveEditorUc : DXWindow
    {
        #region Constructors

        public LiveEditorUc()
        {
            InitializeComponent();
        }

        #endregion Constructors

        /// <summary>
        /// Resolves to null when the DataContext is not a LiveEditorBaseViewModel, so BindFunction
        /// needs that view model set first.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }
}
