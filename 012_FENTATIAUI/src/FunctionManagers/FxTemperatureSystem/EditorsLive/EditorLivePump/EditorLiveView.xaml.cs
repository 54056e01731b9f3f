/*
 * Puts the pump editor into the live editor frame for an FnTemperatureSystem. The user control
 * hands BindFunction to its LiveEditorBaseViewModel. The view model casts the bound function in
 * OnBind. Each data load creates and reloads a new EditorPumpViewModel. Change checks and saves
 * are delegated to that editor once it exists.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorPump;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLivePump
{
    public partial class LiveEditorUc
    {

        public LiveEditorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves to null if the DataContext is of another type, and BindFunction then has no
        /// view model to call.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;
        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }


    }

    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnTemperatureSystem _fxModel;
        private EditorPumpViewModel _editor;

        protected FnTemperatureSystem FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value))
                {
                    return;
                }
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        public EditorPumpViewModel Editor
        {
            get { return _editor; }
            set{
                if (Equals(_editor, value))
                {
                    return;
                }
                _editor = value;
                OnPropertyChanged("Editor");
            }
        }

        #region override

        protected override void OnBind()
        {
            FxModel = FxBase as FnTemperatureSystem;
        }

        /// <summary>
        /// A new pump editor replaces the old one on each load, so earlier unsaved edits are
        /// dropped. The editor is then filled from the model's values.
        /// </summary>
        protected override void OnLoadData()
        {
           Editor = new EditorPumpViewModel(FxModel);
            Editor.Reload();
        }

        /// <summary>
        /// IsModified follows the pump editor's CheckData. It stays unchanged while no editor has
        /// been loaded.
        /// </summary>
        protected override void OnCheckChanged()
        {
            if (Editor!=null)
            {
                IsModified = Editor.CheckData();
            }
        }

        /// <summary>
        /// Skipped before the first OnLoadData. Otherwise the pump editor writes its own values.
        /// </summary>
        protected override void OnSave()
        {
            if (Editor != null)
            {
                Editor.Save();
            }
        }

        #endregion

    }
}
