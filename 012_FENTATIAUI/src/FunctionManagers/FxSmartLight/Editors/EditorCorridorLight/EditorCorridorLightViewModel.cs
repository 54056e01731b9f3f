/*
 * Edits the corridor-light options of a smart-light function: a reload flag and two actions, one
 * for on and one for off. OnLoad builds an ActionPanelViewModel for each action from the stored
 * command, the raw function's part number and the model. Reload, default and refresh pass through
 * to these panels. OnSave writes only when OnCheckData reports a change. When the editor is live,
 * it then sends the corridor-light parameter to the controller.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCorridorLight
{
    using Model.Core.Functions;
    using Model.Core.Functions.v2;
    using BaseEditor;
    using PanelEditors.ActionPanels;

    public class EditorCorridorLightViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
        : EditorVm(fun, fvm, type, functionManagerMode)
    {
        private FnSmartLight _fxModel;
        public FnSmartLight FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged();
            }
        }

        private SmartLightViewModel _fSmartLightVm;
        public SmartLightViewModel FunctionSmartLightViewModel
        {
            get => _fSmartLightVm;
            set
            {
                if (Equals(_fSmartLightVm, value)) return;
                _fSmartLightVm = value;
                OnPropertyChanged();
            }
        }

        protected override void OnLoad()
        {
            FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;
            // If the base model is not an FnSmartLight, no labels or panels are created. ActionOn
            // and ActionOff then stay null, which the null-conditional calls in the other hooks
            // allow for.
            FxModel = FxBase as FnSmartLight;
            if (FxModel == null) return;
            ReloadEsTxt = FxModel.CorridorLight.ReloadEs.LocalizationKey.Localize();
            ActionOnTxt = FxModel.CorridorLight.ActionOn.LocalizationKey.Localize();
            ActionOffTxt = FxModel.CorridorLight.ActionOff.LocalizationKey.Localize();
            // Each panel starts from the command currently stored in the model. The part number is
            // read once here, from the raw function.
            ActionOn = new ActionPanelViewModel(FxModel.CorridorLight.ActionOn.Cmd, FxModel.RawFunction.GetPartNumber(), FxModel);
            ActionOff = new ActionPanelViewModel(FxModel.CorridorLight.ActionOff.Cmd, FxModel.RawFunction.GetPartNumber(), FxModel);
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            // ReloadEs is read from the option itself, not from a Content wrapper as in the basic
            // editor.
            ReloadEs = FxModel.CorridorLight.ReloadEs.CurrentValue;
            ActionOn?.Refresh();
            ActionOff?.Refresh();
        }
        /// <summary>
        /// Refresh touches only the panels; ReloadEs keeps its edited value.
        /// </summary>
        protected override void OnRefresh()
        {
            ActionOn?.Refresh();
            ActionOff?.Refresh();
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            ReloadEs = FxModel.CorridorLight.ReloadEs.Default;
            ActionOn?.Default();
            ActionOff?.Default();
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;
            var hasChanged = false;
            // The result is true if the reload flag or either panel differs from the stored state;
            // each panel reports its own state through GetModified.
            hasChanged |= ReloadEs != FxModel.CorridorLight.ReloadEs.CurrentValue;
            if (ActionOn != null)
            {
                hasChanged |= ActionOn.GetModified();
            }
            if (ActionOff != null)
            {
                hasChanged |= ActionOff.GetModified();
            }
            return hasChanged;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            // When nothing has changed, nothing is written to the model and nothing is sent to the
            // controller.
            if (OnCheckData())
            {
                FxModel.CorridorLight.ReloadEs.Value = ReloadEs;
                // Because the cast uses as, Cmd becomes null when SaveAndGetCommand returns
                // something other than an ActionSmartLight.
                FxModel.CorridorLight.ActionOn.Cmd = ActionOn.SaveAndGetCommand() as ObjectModel.OptionModels.Functions.Commands.ActionSmartLight;
                FxModel.CorridorLight.ActionOff.Cmd = ActionOff.SaveAndGetCommand() as ObjectModel.OptionModels.Functions.Commands.ActionSmartLight;
                // The parameter is sent only after all three values are written, so the controller
                // receives the updated option.
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(FxModel.CorridorLight.ParameterId.Value);
                }
            }
        }

        /// <summary>
        /// Edited copy of the reload option; it reaches the model only in OnSave.
        /// </summary>
        private bool _reloadEs;
        public bool ReloadEs
        {
            get => _reloadEs;
            set
            {
                if (_reloadEs == value) return;
                _reloadEs = value;
                OnPropertyChanged();
            }
        }

        private ActionPanelViewModel _actionOn;
        public ActionPanelViewModel ActionOn
        {
            get => _actionOn;
            set
            {
                if (Equals(_actionOn, value)) return;
                _actionOn = value;
                OnPropertyChanged();
            }
        }

        private ActionPanelViewModel _actionOff;
        public ActionPanelViewModel ActionOff
        {
            get => _actionOff;
            set
            {
                if (Equals(_actionOff, value)) return;
                _actionOff = value;
                OnPropertyChanged();
            }
        }

        private string _reloadEsTxt;
        public string ReloadEsTxt
        {
            get => _reloadEsTxt;
            set
            {
                if (string.Equals(_reloadEsTxt, value, System.StringComparison.Ordinal)) return;
                _reloadEsTxt = value;
                OnPropertyChanged();
            }
        }

        private string _actionOnTxt;
        public string ActionOnTxt
        {
            get => _actionOnTxt;
            set
            {
                if (string.Equals(_actionOnTxt, value, System.StringComparison.Ordinal)) return;
                _actionOnTxt = value;
                OnPropertyChanged();
            }
        }

        private string _actionOffTxt;
        public string ActionOffTxt
        {
            get => _actionOffTxt;
            set
            {
                if (string.Equals(_actionOffTxt, value, System.StringComparison.Ordinal)) return;
                _actionOffTxt = value;
                OnPropertyChanged();
            }
        }
    }
}
