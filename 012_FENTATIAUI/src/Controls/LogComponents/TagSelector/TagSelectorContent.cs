/*
 * Carries a signal, its signal property and a panel view model as change-notifying properties,
 * plus an optional TagSelectorViewModel link. SetViewModel stores that link and Reload forwards to
 * it, so Reload does nothing until SetViewModel has been called.
 */
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.PanelEditors.Global;

namespace FENTATIA.UI.Controls.LogComponents.TagSelector
{
    public class TagSelectorContent : BaseViewModel
    {
        private ISignal _ISig;
        private SignalProperty _SigProp;
        private GlobalPanelBaseViewModel _PanelBaseViewModel;

        /// <summary>
        /// Assigns through the property setters, so PropertyChanged fires for each non-null
        /// argument; a null argument equals the default field value and raises nothing.
        /// </summary>
        public TagSelectorContent(ISignal iSig, SignalProperty sigProp, GlobalPanelBaseViewModel pbvm)
        {
            ISig = iSig;
            SigProp = sigProp;
            PanelBaseViewModel = pbvm;
        }

        public ISignal ISig
        {
            get { return _ISig; }
            set
            {
                if (Equals(_ISig, value))
                    return;
                _ISig = value;
                OnPropertyChanged("ISig");
            }
        }
        public SignalProperty SigProp
        {
            get { return _SigProp; }
            set
            {
                if (Equals(_SigProp, value))
                    return;
                _SigProp = value;
                OnPropertyChanged("SigProp");
            }
        }

        public GlobalPanelBaseViewModel PanelBaseViewModel
        {
            get { return _PanelBaseViewModel; }
            set
            {
                if (Equals(_PanelBaseViewModel, value))
                    return;
                _PanelBaseViewModel = value;
                OnPropertyChanged("PanelBaseViewModel");
            }
        }
        /// <summary>
        /// Stays null until SetViewModel is called; unlike the properties above, setting it raises
        /// no change event.
        /// </summary>
        TagSelectorViewModel _vm;
        public void SetViewModel(TagSelectorViewModel vm)
        {
            _vm = vm;
        }
        public void Reload()
        {
            if (_vm != null)
                _vm.Reload();
        }
    }
}
