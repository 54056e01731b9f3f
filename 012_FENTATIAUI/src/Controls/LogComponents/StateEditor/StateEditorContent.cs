/*
 * Carries a signal, its signal property and a global panel view model into the state editor, and
 * raises a property-change notification when any of them is replaced. It also holds a
 * StateEditorViewModel reference supplied through SetViewModel. Reload and Copy both work through
 * that reference, so it must be set first. Copy also needs the source content to have its own view
 * model set.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Signals;
using System.Windows.Markup;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.UI.Controls.LogComponents.StateEditor
{
    public class StateEditorContent : BaseViewModel
    {
        public StateEditorContent(ISignal iSig, SignalProperty sigProp, FENTATIA.UI.PanelEditors.Global.GlobalPanelBaseViewModel pbvm)
        {
            ISig = iSig;
            SigProp = sigProp;
            PanelBaseViewModel = pbvm;
        }
        #region ISig
        private ISignal _iSig;
        public ISignal ISig
        {
            get
            {
                return _iSig;
            }
            set
            {
                if (Equals(_iSig, value))
                    return;
                _iSig = value;
                OnPropertyChanged("ISig");
            }
        }
        #endregion
        #region SigProp
        private SignalProperty _SigProp;
        public SignalProperty SigProp
        {
            get
            {
                return _SigProp;
            }
            set
            {
                if (Equals(_SigProp, value))
                    return;
                _SigProp = value;
                OnPropertyChanged("SigProp");
            }
        }
        #endregion
        #region PanelBaseViewModel
        private GlobalPanelBaseViewModel _PanelBaseViewModel;
        public GlobalPanelBaseViewModel PanelBaseViewModel
        {
            get
            {
                return _PanelBaseViewModel;
            }
            set
            {
                if (Equals(_PanelBaseViewModel, value))
                    return;
                _PanelBaseViewModel = value;
                OnPropertyChanged("PanelBaseViewModel");
            }
        }
        #endregion

        #region ViewModel
        private StateEditorViewModel _vm;
        /// <summary>
        /// The only setter of the view model that Reload and Copy act on.
        /// </summary>
        public void SetViewModel(StateEditorViewModel vm)
        {
            _vm = vm;
        }
        #endregion

        /// <summary>
        /// Does nothing until SetViewModel has been called.
        /// </summary>
        public void Reload()
        {
            if (_vm != null)
                _vm.Reload();
        }

        /// <summary>
        /// Appends a new StateRow for each state in the source editor's list, keeping key, label
        /// and default flag but binding the row to this editor's view model. The rows are added
        /// after any rows already present rather than replacing them. Afterwards it runs the
        /// "Close" command on this editor's view model.
        /// </summary>
        public void Copy(StateEditorContent se)
        {
            foreach(var state in se._vm.StateList)
            {
                var sr = new StateRow(state.Key, state.Label, this._vm);
                sr.IsDefault = state.IsDefault;
                _vm.StateList.Add(sr);
            }
            _vm.PanelCmdExecute("Close");
        }
    }
}
