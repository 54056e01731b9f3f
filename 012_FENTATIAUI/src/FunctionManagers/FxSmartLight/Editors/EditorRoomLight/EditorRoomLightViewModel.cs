/*
 * View model for editing a smart light's room light settings: two set points, two delays and an on
 * and an off action. OnLoad resolves the FnSmartLight model and its view model from the base
 * class, then fills captions, bounds, action panels and the image. OnReload and OnDefault copy
 * current or default values into the bound properties, and they return early until a model is set.
 * OnCheckData compares the edited values and action panels against the model. OnSave writes them
 * back only when something changed, and sends the parameter to the controller when live.
 */
using System;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;


namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorRoomLight
{
    public class EditorRoomLightViewModel : EditorVm
    {
        #region Defines
        private FnSmartLight _FxModel;
        private SmartLightViewModel _FunctionSmartLightViewModel;
        /// <summary>
        /// Working copies of the four edited parameters, holding what the user entered until OnSave
        /// writes them into the model.
        /// </summary>
        private int _spOn;
        private int _spOff;
        private int _delayOn;
        private int _delayOff;
        private ActionPanelViewModel _actionOn;
        private ActionPanelViewModel _actionOff;
        /// <summary>
        /// Localized captions, set once in OnLoad from each parameter's label with unit or from the
        /// action's localization key.
        /// </summary>
        private string _SpOnTxt;
        private string _SpOffTxt;
        private string _DelayOnTxt;
        private string _DelayOffTxt;
        private string _ActionOnTxt;
        private string _ActionOffTxt;
        /// <summary>
        /// Bounds exposed to the editing controls, copied once in OnLoad from the parameter
        /// definitions.
        /// </summary>
        private int _spOnMin;
        private int _spOnMax;
        private int _spOffMin;
        private int _spOffMax;
        private int _delayMin;
        private int _delayMax;



        #endregion Defines
        public FnSmartLight FxModel
        {
            get
            {
                return _FxModel;
            }

            set
            {
                if (Equals(_FxModel, value))
                {
                    return;
                }

                _FxModel = value;
                OnPropertyChanged("FxModel");
            }
        }
        public SmartLightViewModel FunctionSmartLightViewModel
        {
            get
            {
                return _FunctionSmartLightViewModel;
            }

            set
            {
                if (Equals(_FunctionSmartLightViewModel, value))
                {
                    return;
                }

                _FunctionSmartLightViewModel = value;
                OnPropertyChanged("FunctionSmartLightViewModel");
            }
        }
        #region Constructors

        /// <summary>
        /// Passes every argument unchanged to EditorVm; all model-dependent setup waits for OnLoad.
        /// </summary>
        public EditorRoomLightViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
        }

        #endregion
        #region Common Area

        protected override void OnLoad()
        {
            // The as cast gives null instead of throwing when the base supplies a different view
            // model type.
            FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;

            // If FxBase is not an FnSmartLight, FxModel stays null and OnReload, OnDefault,
            // OnCheckData and OnSave all return early.
            FxModel = FxBase as FnSmartLight;
            if (FxModel == null)
            {
                return;
            }
            // Only captions are read here; the edited values themselves are filled in by OnReload.
            SpOnTxt = FxModel.RoomLight.SpOn.GetLabelWithUnit();
            SpOffTxt = FxModel.RoomLight.SpOff.GetLabelWithUnit();
            DelayOnTxt = FxModel.RoomLight.DelayOn.GetLabelWithUnit();
            DelayOffTxt = FxModel.RoomLight.DelayOff.GetLabelWithUnit();
            ActionOnTxt = FxModel.RoomLight.ActionOn.LocalizationKey.Localize();
            ActionOffTxt = FxModel.RoomLight.ActionOff.LocalizationKey.Localize();
            // New panels replace any earlier ones, each wrapping the command currently stored on
            // the model together with the raw function's part number.
            this.ActionOn = new ActionPanelViewModel(FxModel.RoomLight.ActionOn.Cmd, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            this.ActionOff = new ActionPanelViewModel(FxModel.RoomLight.ActionOff.Cmd, FxModel.RawFunction.GetPartNumber(), FxModel, false);

            SpOnMin = FxModel.RoomLight.SpOn.Min;
            SpOnMax = FxModel.RoomLight.SpOn.Max;
            SpOffMin = FxModel.RoomLight.SpOff.Min;
            SpOffMax = FxModel.RoomLight.SpOff.Max;
            // One pair of delay bounds is taken from DelayOn and serves both DelayOn and DelayOff.
            DelayMin = FxModel.RoomLight.DelayOn.Min;
            DelayMax = FxModel.RoomLight.DelayOn.Max;

            ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/SmartLight/OutdoorLight.svg");
        }

        protected override void OnReload()
        {
            // Before a model has been resolved there is nothing to copy, so a reload does nothing.
            if (FxModel == null)
            {
                return;
            }
            // Restores the working copies from the model's current values, discarding unsaved
            // edits so they match what OnCheckData compares against.
            SpOn = FxModel.RoomLight.SpOn.CurrentValue;
            SpOff = FxModel.RoomLight.SpOff.CurrentValue;
            DelayOn = FxModel.RoomLight.DelayOn.CurrentValue;
            DelayOff = FxModel.RoomLight.DelayOff.CurrentValue;

            // The null-conditional covers a reload while the panels have not been built yet.
            ActionOn?.Refresh();
            ActionOff?.Refresh();
        }

        /// <summary>
        /// Only the action panels refresh; the four numeric fields keep any unsaved edits.
        /// </summary>
        protected override void OnRefresh()
        {
            ActionOn?.Refresh();
            ActionOff?.Refresh();
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
            {
                return;
            }
            // Defaults go into the working copies only, so the model is untouched until OnSave,
            // and OnCheckData reports a change wherever a default differs from the current value.
            SpOn = FxModel.RoomLight.SpOn.Default;
            SpOff = FxModel.RoomLight.SpOff.Default;
            DelayOn = FxModel.RoomLight.DelayOn.Default;
            DelayOff = FxModel.RoomLight.DelayOff.Default;
            ActionOn?.Default();
            ActionOff?.Default();
        }

        protected override bool OnCheckData()
        {
            // Without a model nothing can differ, so no change is reported.
            if (null == FxModel)
            {
                return false;
            }

            // Each comparison is ORed in, so one differing field is enough: SpOn 30 against a
            // current value of 25 makes the result true even when everything else matches.
            bool retValue = false;

            retValue |= !SpOn.Equals(FxModel.RoomLight.SpOn.CurrentValue);
            retValue |= !SpOff.Equals(FxModel.RoomLight.SpOff.CurrentValue);
            retValue |= !DelayOn.Equals(FxModel.RoomLight.DelayOn.CurrentValue);
            retValue |= !DelayOff.Equals(FxModel.RoomLight.DelayOff.CurrentValue);

            // The |= operator does not short-circuit, so both panels' GetModified still run after
            // a change has already been found.
            if (ActionOn != null)
            {
                retValue |= ActionOn.GetModified();
            }
            if (ActionOff != null)
            {
                retValue |= ActionOff.GetModified();
            }

            return retValue;
        }

        protected override void OnSave()
        {
            if (FxModel == null)
            {
                return;
            }

            // Unchanged edits are neither written back nor, when live, sent to the controller.
            if (OnCheckData())
            {
                // Edited numbers go to each parameter's Value, whereas reload and comparison read
                // CurrentValue.
                FxModel.RoomLight.SpOn.Value = SpOn;
                FxModel.RoomLight.SpOff.Value = SpOff;
                FxModel.RoomLight.DelayOn.Value = DelayOn;
                FxModel.RoomLight.DelayOff.Value = DelayOff;
                // Each panel saves and hands back its command, which replaces the command stored
                // on the model.
                FxModel.RoomLight.ActionOn.Cmd = this.ActionOn.SaveAndGetCommand() as ActionSmartLight;
                FxModel.RoomLight.ActionOff.Cmd = this.ActionOff.SaveAndGetCommand() as ActionSmartLight;

                // Only when live is the room light's parameter id sent, after all six fields have
                // been written; offline, only the model changes.
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(FxModel.RoomLight.ParameterId.Value);
                }
            }
        }

        #endregion
        #region Page Visual Members
        /// <summary>
        /// Each setter returns early on an equal value, so bindings see PropertyChanged only for
        /// real changes.
        /// </summary>
        public int SpOn
        {
            get { return _spOn; }
            set { if (_spOn == value)return; _spOn = value; OnPropertyChanged("SpOn"); }
        }
        public int SpOff
        {
            get { return _spOff; }
            set { if (_spOff == value)return; _spOff = value; OnPropertyChanged("SpOff"); }
        }
        public int DelayOn
        {
            get { return _delayOn; }
            set { if (_delayOn == value)return; _delayOn = value; OnPropertyChanged("DelayOn"); }
        }
        public int DelayOff
        {
            get { return _delayOff; }
            set { if (_delayOff == value)return; _delayOff = value; OnPropertyChanged("DelayOff"); }
        }

        /// <summary>
        /// Assigned only in OnLoad; reload, refresh, default, check and save all work through these
        /// two panels.
        /// </summary>
        public ActionPanelViewModel ActionOn
        {
            get
            {
                return _actionOn;
            }

            set
            {
                if (Equals(_actionOn, value))
                {
                    return;
                }

                _actionOn = value;
                OnPropertyChanged("ActionOn");
            }
        }
        public ActionPanelViewModel ActionOff
        {
            get
            {
                return _actionOff;
            }

            set
            {
                if (Equals(_actionOff, value))
                {
                    return;
                }

                _actionOff = value;
                OnPropertyChanged("ActionOff");
            }
        }

        /// <summary>
        /// Ordinal comparison means captions that differ only in case still count as a change and
        /// notify.
        /// </summary>
        public string SpOnTxt
        {
            get { return _SpOnTxt; }
            set { if (string.Equals(_SpOnTxt, value, StringComparison.Ordinal))return; _SpOnTxt = value; OnPropertyChanged("SpOnTxt"); }
        }
        public string SpOffTxt
        {
            get { return _SpOffTxt; }
            set { if (string.Equals(_SpOffTxt, value, StringComparison.Ordinal))return; _SpOffTxt = value; OnPropertyChanged("SpOffTxt"); }
        }
        public string DelayOnTxt
        {
            get { return _DelayOnTxt; }
            set { if (string.Equals(_DelayOnTxt, value, StringComparison.Ordinal))return; _DelayOnTxt = value; OnPropertyChanged("DelayOnTxt"); }
        }
        public string DelayOffTxt
        {
            get { return _DelayOffTxt; }
            set { if (string.Equals(_DelayOffTxt, value, StringComparison.Ordinal))return; _DelayOffTxt = value; OnPropertyChanged("DelayOffTxt"); }
        }
        public string ActionOnTxt
        {
            get { return _ActionOnTxt; }
            set { if (string.Equals(_ActionOnTxt, value, StringComparison.Ordinal))return; _ActionOnTxt = value; OnPropertyChanged("ActionOnTxt"); }
        }
        public string ActionOffTxt
        {
            get { return _ActionOffTxt; }
            set { if (string.Equals(_ActionOffTxt, value, StringComparison.Ordinal))return; _ActionOffTxt = value; OnPropertyChanged("ActionOffTxt"); }
        }


        public int SpOnMin
        {
            get { return _spOnMin; }
            set { if (_spOnMin == value)return; _spOnMin = value; OnPropertyChanged("SpOnMin"); }
        }
        public int SpOnMax
        {
            get { return _spOnMax; }
            set { if (_spOnMax == value)return; _spOnMax = value; OnPropertyChanged("SpOnMax"); }
        }
        public int SpOffMin
        {
            get { return _spOffMin; }
            set { if (_spOffMin == value)return; _spOffMin = value; OnPropertyChanged("SpOffMin"); }
        }
        public int SpOffMax
        {
            get { return _spOffMax; }
            set { if (_spOffMax == value)return; _spOffMax = value; OnPropertyChanged("SpOffMax"); }
        }
        public int DelayMin
        {
            get { return _delayMin; }
            set { if (_delayMin == value)return; _delayMin = value; OnPropertyChanged("DelayMin"); }
        }
        public int DelayMax
        {
            get { return _delayMax; }
            set { if (_delayMax == value)return; _delayMax = value; OnPropertyChanged("DelayMax"); }
        }

        private System.Windows.Media.ImageSource _ImageHelper;
        /// <summary>
        /// Loaded by relative path through ObjectTypeManager in OnLoad; assigning the same instance
        /// again raises no notification.
        /// </summary>
        public System.Windows.Media.ImageSource ImageHelper
        {
            get { return _ImageHelper; }
            set
            {
                if (Equals(_ImageHelper, value))
                {
                    return;
                }
                _ImageHelper = value;
                OnPropertyChanged("ImageHelper");
            }
        }
        #endregion Page Visual Members
    }

}
