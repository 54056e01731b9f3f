/*
 * DevExpress window that hands a function to the view model in its DataContext; if DataContext is
 * not a LiveEditorBaseViewModel, ViewModel is null and BindFunction throws.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxSwitch.LiveEditor {
    public partial class LiveEditorUc : DXWindow {
        public LiveEditorUc() {
            InitializeComponent();
        }

        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        public void BindFunction(FnBase fun) {
            ViewModel.BindFunction(fun);
        }
    }
}
