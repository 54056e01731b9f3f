/*
 * Code-behind for the live editor view. It exposes the DataContext as a LiveEditorBaseViewModel
 * and forwards BindFunction to it.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.Properties;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LiveEditor
{
    /// <summary>
    /// Interaction logic for LiveEditorUc.xaml
    /// </summary>
    public partial class LiveEditorUc
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        #region ViewModel
        public LiveEditorBaseViewModel ViewModel
        {
            get
            {
                // Returns null when the DataContext is not a LiveEditorBaseViewModel.
                return DataContext as LiveEditorBaseViewModel;
            }
        }

        #endregion
        #region BindFunction
        /// <summary>
        /// Requires the DataContext to already be a LiveEditorBaseViewModel.
        /// </summary>
        public void BindFunction(Model.Core.Functions.FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
        #endregion

    }
}
