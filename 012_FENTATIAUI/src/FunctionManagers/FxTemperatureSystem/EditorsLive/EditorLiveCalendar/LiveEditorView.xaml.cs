/*
 * Hosts the season calendar editor in the live editor frame for an FnTemperatureSystem. The user
 * control passes BindFunction on to its LiveEditorBaseViewModel. The view model keeps the bound
 * function and builds a fresh EditorSeasonCalendarViewModel on each data load. It then forwards
 * change checks and saves to that editor.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorSeasonCalendar;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLiveCalendar
{
    public partial class LiveEditorUc
    {

        public LiveEditorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is not a LiveEditorBaseViewModel. BindFunction then fails, so
        /// the DataContext must be set first.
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
        private EditorSeasonCalendarViewModel _editor;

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

        public EditorSeasonCalendarViewModel Editor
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
        /// Creates a new editor on each load, which drops any unsaved edits in the previous one,
        /// then fills it from the model.
        /// </summary>
        protected override void OnLoadData()
        {
            Editor = new EditorSeasonCalendarViewModel(FxModel);
            Editor.Reload();
        }

        /// <summary>
        /// Before the first load Editor is null, so IsModified keeps its previous value.
        /// </summary>
        protected override void OnCheckChanged()
        {
            if (Editor!=null)
            {
                IsModified = Editor.CheckData();
            }
        }

        /// <summary>
        /// Does nothing until OnLoadData has created an editor. Otherwise the save is handled
        /// entirely by the season calendar editor.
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
