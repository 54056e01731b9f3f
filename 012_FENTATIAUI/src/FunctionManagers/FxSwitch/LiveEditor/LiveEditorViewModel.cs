/*
 * Live-edit view model for a switch function that delegates to the FxSwitch EditorViewModel.
 * OnBind casts the base model to FnSwitch and OnLoadData builds the editor from it. OnCheckChanged
 * copies the editor's CheckData result into IsModified, and OnSave forwards to the editor's Save.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSwitch.Editor;

#endregion



namespace FENTATIA.UI.FunctionManagers.FxSwitch.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        #region variables

        private FnSwitch fxModel;

        private EditorViewModel editor;

        #endregion





        #region constructor




        #endregion





        #region Properties


        protected FnSwitch FxModel
        {
            get { return fxModel; }
            set
            {
                if (Equals(fxModel, value)) return;
                fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }
        public EditorViewModel Editor
        {
            get { return editor; }
            set
            {
                if (Equals(editor, value)) return;
                editor = value;
                OnPropertyChanged("Editor");
            }
        }


        #endregion



        #region Event handlers

        protected override void OnBind()
        {
            FxModel = FxBase as FnSwitch;
        }

        /// <summary>
        /// Builds a new editor from the FxModel set in OnBind each time data is loaded.
        /// </summary>
        protected override void OnLoadData()
        {
            Editor = new EditorViewModel(FxModel);
        }

        /// <summary>
        /// IsModified keeps its previous value while no editor exists.
        /// </summary>
        protected override void OnCheckChanged()
        {
            if (Editor != null)
            {
               IsModified = Editor.CheckData();
            }
        }

        /// <summary>
        /// Does nothing until OnLoadData has created an editor.
        /// </summary>
        protected override void OnSave()
        {
            Editor?.Save();
        }

        #endregion
    }
}
