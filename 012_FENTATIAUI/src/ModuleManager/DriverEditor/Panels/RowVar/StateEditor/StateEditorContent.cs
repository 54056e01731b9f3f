/*
 * Carries the input for the state editing panel: the state row collection and the owning
 * row-variable panel view model, each raised as a property change when replaced. SetViewModel
 * stores a back reference to the editor view model, and Reload uses it to ask for the state list
 * again; before that call Reload does nothing.
 */
using System.Collections.Generic;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor
{
    /// <summary>
    /// dati in ingresso al pannello di editazione state
    /// </summary>
    public class StateEditorContent : BaseViewModel
    {
        public StateEditorContent(ICollection<StateRow> stateModeList, PanelRowVarViewModel pbvm)
        {
            StateModeList=stateModeList;
            PanelBaseViewModel=pbvm;
        }

        private ICollection<StateRow> _StateModeList;
        /// <summary>
        /// Assigning the same instance raises no PropertyChanged, so changes made inside the
        /// collection are not reported through this property.
        /// </summary>
        public ICollection<StateRow> StateModeList { get { return _StateModeList; } set { if (Equals(_StateModeList, value)) return; _StateModeList = value; OnPropertyChanged("StateModeList"); } }

        private PanelRowVarViewModel _PanelBaseViewModel;
        public PanelRowVarViewModel PanelBaseViewModel { get { return _PanelBaseViewModel; } set { if (Equals(_PanelBaseViewModel, value)) return; _PanelBaseViewModel = value; OnPropertyChanged("PanelBaseViewModel"); } }

        #region property
        private StateEditorViewModel _vm;
        public void SetViewModel(StateEditorViewModel vm)
        {
            _vm = vm;
        }

        public void Reload()
        {
            if (_vm != null)
            {
                _vm.UploadStateList();
            }
        }
        #endregion

    }

}
