/*
 * Edits the heating and cooling control parameters of a temperature-zone function within the
 * shared editor lifecycle of EditorVm. OnLoad builds one ControlParametersViewModel per direction
 * from the model's HeatControlParameters and CoolControlParameters. Undo, default, change check,
 * save and the panel commands are then forwarded to those two child view models. OnRefresh reads
 * the dynamic settings to show or collapse each section, depending on whether a heat or cool probe
 * is present. On save, each section is written, and when it had changed and the editor is live,
 * its parameter id is sent to the controller.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode.ConrolParameters;
using FunctionBase = FENTATIA.Model.Core.Functions.FnBase;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode
{
    public class EditorControlModeViewModel : EditorVm
    {
        private FnTemperatureZone _FxModel;
        private TemperatureZoneViewModel _FunctionTemperatoreViewModel;
        /// <summary>
        /// Child editors built in OnLoad. They stay null until then, or for good if FxBase is not a
        /// FnTemperatureZone, which is why the handlers that use them check for null.
        /// </summary>
        private ControlParametersViewModel _ControlParametersHeating;
        private ControlParametersViewModel _ControlParametersCooling;
        /// <summary>
        /// Bound to the heating and cooling sections and set only in OnRefresh, from the probe
        /// flags.
        /// </summary>
        private Visibility _VisibilityControlHeating;
        private Visibility _VisibilityControlCooling;

        public EditorControlModeViewModel(FunctionBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode, false) { }

        public FnTemperatureZone FxModel
        {
            get { return _FxModel; }
            set
            {
                if (Equals(_FxModel, value)) return;
                _FxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        public TemperatureZoneViewModel FunctionTemperatoreViewModel
        {
            get { return _FunctionTemperatoreViewModel; }
            set
            {
                if (Equals(_FunctionTemperatoreViewModel, value)) return;
                _FunctionTemperatoreViewModel = value;
                OnPropertyChanged("FunctionTemperatoreViewModel");
            }
        }

        /// <summary>
        /// Takes the function model and function view model from the base class. Both are cast with
        /// as, so a different function type yields null, and the early return then leaves both
        /// child editors unset.
        /// </summary>
        protected override void OnLoad()
        {
            FxModel = FxBase as FnTemperatureZone;
            FunctionTemperatoreViewModel = FunctionViewModel as TemperatureZoneViewModel;

            if (FxModel == null)
                return;

            // Both children share the model, the mode flag and the zone view model. They differ
            // only in the parameter set they edit and the localized section title.
            ControlParametersHeating = new ControlParametersViewModel(
               FxModel,
               FxModel.HeatControlParameters,
                Function.TemperatureZone.Parameters.ControlMode.Heating.Localize(null),
               FunctionManagerMode,
               FunctionTemperatoreViewModel
          );

            ControlParametersCooling = new ControlParametersViewModel(
               FxModel,
               FxModel.CoolControlParameters,
                Function.TemperatureZone.Parameters.ControlMode.Cooling.Localize(null),
               FunctionManagerMode,
               FunctionTemperatoreViewModel
          );
        }

        /// <summary>
        /// Undo and default act on both sections at once. OnPanelCmdExecute offers the same actions
        /// for one section at a time.
        /// </summary>
        protected override void OnReload()
        {
            ControlParametersHeating?.Reload();
            ControlParametersCooling?.Reload();
        }

        protected override void OnDefault()
        {
            ControlParametersHeating?.Default();
            ControlParametersCooling?.Default();
        }

        protected override void OnRefresh()
        {
            // The pattern match leaves both visibilities unchanged when the dynamic settings are
            // missing or of another type. Example: ProbeHeat true and ProbeCool false shows
            // heating and collapses cooling.
            if (FxModel.GetDynamicSettings() is DynamicSettingsTemperatureZone dynSet)
            {
                VisibilityControlHeating = dynSet.ProbeHeat ? Visibility.Visible : Visibility.Collapsed;
                VisibilityControlCooling = dynSet.ProbeCool ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        protected override bool OnCheckData()
        {
            // Uses |= rather than || so that IsChanged is called on every child present. The
            // result is true if either section reports a change, and false when neither child
            // exists.
            bool datachange = false;
            if (ControlParametersHeating != null)
            {
                datachange |= ControlParametersHeating.IsChanged();
            }
            if (ControlParametersCooling != null)
            {
                datachange |= ControlParametersCooling.IsChanged();
            }
            return datachange;
        }

        protected override void OnSave()
        {
            if (ControlParametersHeating != null)
            {
                // The change flag is read before Save is called, so the decision to send rests on
                // the edits as they stood before writing.
                var heatingChanged = ControlParametersHeating.IsChanged();
                ControlParametersHeating.Save();
                if (heatingChanged && IsLive)
                {
                    // Only a changed section is sent, and only while the editor is live;
                    // ParameterId.Value identifies the heating set to the controller.
                    EditorVm.OptManager.SendParameterDataToController(FxModel.HeatControlParameters.ParameterId.Value);
                }
            }
            if (ControlParametersCooling != null)
            {
                var coolingChanged = ControlParametersCooling.IsChanged();
                ControlParametersCooling.Save();
                if (coolingChanged && IsLive)
                {
                    EditorVm.OptManager.SendParameterDataToController(FxModel.CoolControlParameters.ParameterId.Value);
                }
            }
        }

        /// <summary>
        /// Commands from the per-section panel buttons; any other string is ignored. Undo maps to
        /// Reload, which restores the stored values, and default maps to Default.
        /// </summary>
        protected override void OnPanelCmdExecute(string cmd)
        {
            switch (cmd)
            {
                case "UndoHeat":
                    ControlParametersHeating?.Reload();
                    break;
                case "DefaultHeat":
                    ControlParametersHeating?.Default();
                    break;
                case "UndoCool":
                    ControlParametersCooling?.Reload();
                    break;
                case "DefaultCool":
                    ControlParametersCooling?.Default();
                    break;
            }
        }

        public ControlParametersViewModel ControlParametersHeating
        {
            get { return _ControlParametersHeating; }
            set
            {
                if (Equals(_ControlParametersHeating, value)) return;
                _ControlParametersHeating = value;
                OnPropertyChanged("ControlParametersHeating");
            }
        }

        public ControlParametersViewModel ControlParametersCooling
        {
            get { return _ControlParametersCooling; }
            set
            {
                if (Equals(_ControlParametersCooling, value)) return;
                _ControlParametersCooling = value;
                OnPropertyChanged("ControlParametersCooling");
            }
        }
        /// <summary>
        /// Setters raise PropertyChanged only on a real change, so repeated refreshes with the same
        /// probe flags do not re-notify the view.
        /// </summary>
        public Visibility VisibilityControlHeating
        {
            get { return _VisibilityControlHeating; }
            set { if (_VisibilityControlHeating != value) { _VisibilityControlHeating = value; OnPropertyChanged(nameof(VisibilityControlHeating)); } }
        }
        public Visibility VisibilityControlCooling
        {
            get { return _VisibilityControlCooling; }
            set { if (_VisibilityControlCooling != value) { _VisibilityControlCooling = value; OnPropertyChanged(nameof(VisibilityControlCooling)); } }
        }


    }
}
