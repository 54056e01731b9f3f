/*
 * Edits the two timer values and the log flag of a smart-light function. OnLoad casts the base
 * model to FnSmartLight and fetches localized labels. OnReload copies the current values into the
 * editable properties, and OnDefault copies the defaults instead. OnRefresh shows the refresh
 * timer only when the work mode lacks the dimmer flag. OnCheckData compares the edited values with
 * the current ones, and OnSave writes them through SaveInt. Every hook except OnRefresh returns
 * early, or reports no change, while FxModel is null.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorBasic
{
    using System.Windows;
    using Model.Core.Functions;
    using Model.Core.Functions.v2;
    using Model.Core.Functions.v2.DynamicSettings;
    using BaseEditor;
    using ObjectModel.OptionModels.Functions.FnSmartLight;

    public class EditorBasicViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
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
            // Using as leaves either property null when the base objects are of another type,
            // instead of throwing.
            FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;
            FxModel = FxBase as FnSmartLight;
            // If the function is not an FnSmartLight, the labels stay unset, and the later hooks
            // exit at their own null checks.
            if (FxModel == null) return;
            TimerDisableTxt = FxModel.TimerDisable.LocalizationKey.Localize();
            TimerRefreshTxt = FxModel.TimerRefresh.LocalizationKey.Localize();
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
            TimerRefresh = FxModel.TimerRefresh.Content.CurrentValue;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnRefresh()
        {
            // The pattern match also covers a null FxModel and dynamic settings of any other type;
            // in both cases DimmerVisibility keeps its current value.
            if (FxModel?.GetDynamicSettings() is DynamicSettingsSmartLight dSettings)
            {
                // WorkMode is read as a flag set. For example, a mode without CfgIsDimmer makes
                // the refresh timer Visible, and a mode with that flag hides it.
                var mode = (SmartLightEnum.CfgFlagEnum)dSettings.WorkMode;
                DimmerVisibility = !mode.HasFlag(SmartLightEnum.CfgFlagEnum.CfgIsDimmer) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            TimerDisable = FxModel.TimerDisable.Content.Default;
            TimerRefresh = FxModel.TimerRefresh.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;
            var hasChanged = false;
            hasChanged |= TimerDisable != FxModel.TimerDisable.Content.CurrentValue;
            // While the refresh timer is hidden, an edit to it does not count as a change.
            if (DimmerVisibility == Visibility.Visible)
            {
                hasChanged |= TimerRefresh != FxModel.TimerRefresh.Content.CurrentValue;
            }
            // Log is the base editor's log control, and its enable state is compared with the
            // Printf option.
            hasChanged |= Log.LogEnable != FxModel.Printf.Content.CurrentValue;
            return hasChanged;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            // All three values are written here without first checking OnCheckData, so the hidden
            // refresh timer is saved as well.
            SaveInt(FxModel.TimerDisable, TimerDisable);
            SaveInt(FxModel.TimerRefresh, TimerRefresh);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }


        private int _timerDisable;
        public int TimerDisable
        {
            get => _timerDisable;
            set
            {
                if (_timerDisable == value) return;
                _timerDisable = value;
                OnPropertyChanged();
            }
        }

        private string _timerDisableTxt;
        public string TimerDisableTxt
        {
            get => _timerDisableTxt;
            set
            {
                if (string.Equals(_timerDisableTxt, value, System.StringComparison.Ordinal)) return;
                _timerDisableTxt = value;
                OnPropertyChanged();
            }
        }

        private int _timerRefresh;
        public int TimerRefresh
        {
            get => _timerRefresh;
            set
            {
                if (_timerRefresh == value) return;
                _timerRefresh = value;
                OnPropertyChanged();
            }
        }

        private string _timerRefreshTxt;
        public string TimerRefreshTxt
        {
            get => _timerRefreshTxt;
            set
            {
                if (string.Equals(_timerRefreshTxt, value, System.StringComparison.Ordinal)) return;
                _timerRefreshTxt = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts collapsed until OnRefresh finds smart-light dynamic settings.
        /// </summary>
        private Visibility _dimmerVisibility = Visibility.Collapsed;
        public Visibility DimmerVisibility
        {
            get => _dimmerVisibility;
            set
            {
                if (_dimmerVisibility == value) return;
                _dimmerVisibility = value;
                OnPropertyChanged();
            }
        }
    }
}
