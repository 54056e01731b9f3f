/*
 * DevExpress window that hosts a live editor; its DataContext supplies the view model, and
 * BindFunction hands a function model on to it.
 */
using System.Collections.Concurrent;
using System.Windows;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.LiveEditor {
    public partial class LiveEditorUc : DXWindow {
        public LiveEditorUc() {
            InitializeComponent();
        }

		public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        /// <summary>
        /// DataContext must already hold a LiveEditorBaseViewModel, or ViewModel is null here.
        /// </summary>
        public void BindFunction(FnBase fun) {
            ViewModel.BindFunction(fun);
        }
    }
}
