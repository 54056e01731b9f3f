/*
 * Exposes the live editor control's DataContext as a live-editor view model and hands functions to
 * it.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter.LiveEditor
{
    /// <summary>
    /// Lógica de interacción para LiveEditorUc.xaml
    /// </summary>
    public partial class LiveEditorUc
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        public LiveEditorBaseViewModel ViewModel
        {
            get { return DataContext as LiveEditorBaseViewModel; }
        }

        /// <summary>
        /// Needs a LiveEditorBaseViewModel as DataContext first; otherwise ViewModel is null and
        /// this call throws.
        /// </summary>
        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }
}
