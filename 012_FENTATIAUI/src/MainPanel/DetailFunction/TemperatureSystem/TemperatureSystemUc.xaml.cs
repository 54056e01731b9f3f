/*
 * Shows the live detail view of a temperature system function. TemperatureSystemUc forwards each
 * IDetailFunction call to the DetailFunctionBase in its DataContext, with -1, null or empty-string
 * fallbacks. On bind, TemperatureSystemViewModel reads the function's configuration flags to
 * decide which sections are visible: season calendar, algorithm, and heat and cool pump control.
 * It also localizes two labels once and builds an action panel. OnUpdateLive re-reads the same
 * flags on each refresh and fills only the enabled sections' strings and the algorithm demand
 * rows. Commands open one of four modal live editors or send a custom integer action code to the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using EditorLiveCalendar = FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLiveCalendar;
using EditorLiveBasic = FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLiveBasic;
using EditorLivePump = FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLivePump;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.Common;
using EditorLiveAlgorithm = FENTATIA.UI.FunctionManagers.FxTemperatureSystem.EditorsLive.EditorLiveAlgorithm;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Assets;
using FENTATIA.UI.Windows.RtcLocalEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.MainPanel.DetailFunction.TemperatureSystem
{
    /// <summary>
    /// One row of the algorithm demand list: Index is the sample's position in the model's DmdList
    /// and Sample its value. Each setter notifies only on an actual change.
    /// </summary>
    public class RowAlgorithm : BaseViewModel
    {
        private int index;
        private double sample;
        private bool isShort;

        /// <summary>
        /// Going through the setters means a row built with index 0 and sample 0 raises no
        /// notification, because both match the field defaults.
        /// </summary>
        public RowAlgorithm(int index, double sample)
        {
            Index = index;
            Sample = sample;
        }

        public int Index
        {
            get => index;
            set
            {
                if (index == value)
                    return;
                index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public double Sample
        {
            get => sample;
            set
            {
                // Exact double comparison; NaN never equals itself, so assigning NaN always
                // notifies.
                if (sample == value)
                    return;
                sample = value;
                OnPropertyChanged(nameof(Sample));
            }
        }

        public bool IsShort
        {
            get => isShort;
            set
            {
                if (isShort == value)
                    return;
                isShort = value;
                OnPropertyChanged(nameof(IsShort));
            }
        }
    }

    /// <summary>
    /// Interaction logic for TemperatureSystemUc.xaml
    /// </summary>
    public partial class TemperatureSystemUc : UserControl, IDetailFunction
    {
        public TemperatureSystemUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-read from DataContext on every access; it is null when the DataContext is not a
        /// DetailFunctionBase, and each method below then uses its fallback.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
        {
            ViewModel?.Bind(iFun, mainPanelViewModel);
        }

        public void Unbind()
        {
            ViewModel?.Unbind();
        }

        public int GetId()
        {
            if (ViewModel != null)
                return ViewModel.GetId();
            // -1 stands for no attached view model.
            return -1;
        }

        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }

        public IList<int> GetSignalLinked()
        {
            // Yields null, not an empty list, when no view model is attached.
            return ViewModel?.GetSignalLinked();
        }

        public void UpdateLivelink(int id)
        {
            ViewModel?.UpdateLivelink(id);
        }

        public string GetTitle()
        {
            // The title comes from the view model's LinkedDetailTitle; an empty string is returned
            // when there is no view model.
            if (ViewModel != null)
                return ViewModel.LinkedDetailTitle;
            return string.Empty;
        }
    }

    public class TemperatureSystemViewModel : DetailFunctionBase
    {
        /// <summary>
        /// OnBind uses this right after the cast without a null check, so binding expects a
        /// function whose predefined form is an FnTemperatureSystem; OnUnbind clears it.
        /// </summary>
        public FnTemperatureSystem FxModel = null;

        /// <summary>
        /// These three section visibilities are set only in OnBind from the configuration flags;
        /// live updates do not change them.
        /// </summary>
        private Visibility seasonRtcVisibility;
        private Visibility algorithmVisibility;
        private Visibility pumpControlVisibility;

        public Visibility SeasonRtcVisibility
        {
            get => seasonRtcVisibility;
            set
            {
                if (seasonRtcVisibility == value)
                    return;
                seasonRtcVisibility = value;
                OnPropertyChanged(nameof(SeasonRtcVisibility));
            }
        }

        public Visibility AlgorithmVisibility
        {
            get => algorithmVisibility;
            set
            {
                if (algorithmVisibility == value)
                    return;
                algorithmVisibility = value;
                OnPropertyChanged(nameof(AlgorithmVisibility));
            }
        }

        public Visibility PumpControlVisibility
        {
            get => pumpControlVisibility;
            set
            {
                if (pumpControlVisibility == value)
                    return;
                pumpControlVisibility = value;
                OnPropertyChanged(nameof(PumpControlVisibility));
            }
        }

        protected override void OnBind(IFunction iFun)
        {
            FxModel = iFun.GetAsPredefinedFunction() as FnTemperatureSystem;

            // The Config content holds a bitmask of ConfigFlag values, and HasFlag tests each bit.
            // For example, with UseHeatPump set and UseCoolPump clear, the pump section and its
            // heat part are visible and the cool part is collapsed; with neither set, all three
            // are collapsed.
            var config = (TemperatureSystemEnum.ConfigFlag)FxModel.Config.Content.Value;

            SeasonRtcVisibility = config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseSeasonRTC) ? Visibility.Visible : Visibility.Collapsed;
            AlgorithmVisibility = config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseAlgorithm) ? Visibility.Visible : Visibility.Collapsed;
            PumpControlVisibility = config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseHeatPump) || config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseCoolPump) ? Visibility.Visible : Visibility.Collapsed;

            // An empty collection is in place from bind time, so the view has a list before the
            // first live update replaces it.
            AlgorithmDmdList = new AsyncObservableCollection<RowAlgorithm>();
            // The demand labels are localized once here from the status fields' localization keys;
            // the live values themselves are filled in OnUpdateLive.
            AlgorithmDmdShortTxt = FxModel.AlgorithmStatus.DmdShort.LocalizationKey.Localize();
            AlgorithmDmdLongTxt = FxModel.AlgorithmStatus.DmDLong.LocalizationKey.Localize();

            // The heat and cool sub-sections follow their own flags, while PumpControlVisibility
            // above shows the whole section if either flag is set.
            PumpControlHeatVisibility = config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseHeatPump) ? Visibility.Visible : Visibility.Collapsed;
            PumpControlCoolVisibility = config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseCoolPump) ? Visibility.Visible : Visibility.Collapsed;

            // The panel edits an ActionInt, which the Custom command reads back as an integer
            // code.
            BaseAction baseAction = new ActionInt();
            Action = new ActionPanelViewModel(baseAction, FxModel.RawFunction.GetPartNumber(), FxModel);
            Action.Refresh();
        }

        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// The parameter is the command string from the view; unknown strings fall to default and
        /// do nothing. Each editor case declares its local inside its own block, so the same name
        /// can be reused across cases.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                case "OpenSeasonCalendar":
                    {
                        // Each editor is bound to the same FxModel, owned by the main window and
                        // shown modally; ShowDialog blocks until it closes.
                        EditorLiveCalendar.LiveEditorUc editorLiveCalendar = new EditorLiveCalendar.LiveEditorUc();
                        editorLiveCalendar.BindFunction(FxModel);
                        editorLiveCalendar.Owner = Application.Current.MainWindow;
                        editorLiveCalendar.ShowDialog();
                    }
                    break;

                case "OpenEditorAlgorithm":
                    {
                        EditorLiveAlgorithm.LiveEditorUc editorLiveCalendar = new EditorLiveAlgorithm.LiveEditorUc();
                        editorLiveCalendar.BindFunction(FxModel);
                        editorLiveCalendar.Owner = Application.Current.MainWindow;
                        editorLiveCalendar.ShowDialog();
                    }
                    break;

                case "OpenEditorPump":
                    {
                        EditorLivePump.LiveEditorUc editorLiveCalendar = new EditorLivePump.LiveEditorUc();
                        editorLiveCalendar.BindFunction(FxModel);
                        editorLiveCalendar.Owner = Application.Current.MainWindow;
                        editorLiveCalendar.ShowDialog();
                    }
                    break;

                case "OpenEditorBasic":
                    {
                        EditorLiveBasic.LiveEditorUc editorLiveCalendar = new EditorLiveBasic.LiveEditorUc();
                        editorLiveCalendar.BindFunction(FxModel);
                        editorLiveCalendar.Owner = Application.Current.MainWindow;
                        editorLiveCalendar.ShowDialog();
                    }
                    break;

                // Unlike the switch view model, the code is written as a plain integer without an
                // enum cast. A non-ActionInt command or a code of zero or less sends nothing.
                // Otherwise the value is stored in the Action parameter before OptManager sends
                // that parameter by its id.
                case "Custom":
                    if (Action != null)
                    {
                        var actionObj = Action.SaveAndGetCommand() as ActionInt;
                        if (actionObj != null && actionObj.Action > 0)
                        {
                            FxModel.Action.Content.Value = actionObj.Action;
                            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        #region Info
        private string state;
        public string State
        {
            get => state;
            set
            {
                // Each string property here uses ordinal comparison and raises a change
                // notification only when the text differs; two nulls compare equal.
                if (string.Equals(state, value, StringComparison.Ordinal))
                    return;
                state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        private string status;
        public string Status
        {
            get => status;
            set
            {
                if (string.Equals(status, value, StringComparison.Ordinal))
                    return;
                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// Holds the Tout status text, or the literal NULL when the ToutInv status is true.
        /// </summary>
        private string tout;
        public string Tout
        {
            get => tout;
            set
            {
                if (string.Equals(tout, value, StringComparison.Ordinal))
                    return;
                tout = value;
                OnPropertyChanged(nameof(Tout));
            }
        }

        private string timerDisableRunning;
        public string TimerDisableRunning
        {
            get => timerDisableRunning;
            set
            {
                if (string.Equals(timerDisableRunning, value, StringComparison.Ordinal))
                    return;
                timerDisableRunning = value;
                OnPropertyChanged(nameof(TimerDisableRunning));
            }
        }

        private string seasonRtcState;
        public string SeasonRtcState
        {
            get => seasonRtcState;
            set
            {
                if (string.Equals(seasonRtcState, value, StringComparison.Ordinal))
                    return;
                seasonRtcState = value;
                OnPropertyChanged(nameof(SeasonRtcState));
            }
        }

        private string algorithmState;
        public string AlgorithmState
        {
            get => algorithmState;
            set
            {
                if (string.Equals(algorithmState, value, StringComparison.Ordinal))
                    return;
                algorithmState = value;
                OnPropertyChanged(nameof(AlgorithmState));
            }
        }

        private string algorithmDmdShort;
        public string AlgorithmDmdShort
        {
            get => algorithmDmdShort;
            set
            {
                if (string.Equals(algorithmDmdShort, value, StringComparison.Ordinal))
                    return;
                algorithmDmdShort = value;
                OnPropertyChanged(nameof(AlgorithmDmdShort));
            }
        }

        private string algorithmDmdLong;
        public string AlgorithmDmdLong
        {
            get => algorithmDmdLong;
            set
            {
                if (string.Equals(algorithmDmdLong, value, StringComparison.Ordinal))
                    return;
                algorithmDmdLong = value;
                OnPropertyChanged(nameof(AlgorithmDmdLong));
            }
        }

        /// <summary>
        /// OnUpdateLive replaces the whole collection on each algorithm refresh rather than editing
        /// rows in place.
        /// </summary>
        private AsyncObservableCollection<RowAlgorithm> algorithmDmdList;
        public AsyncObservableCollection<RowAlgorithm> AlgorithmDmdList
        {
            get => algorithmDmdList;
            set
            {
                if (Equals(algorithmDmdList, value))
                    return;
                algorithmDmdList = value;
                OnPropertyChanged(nameof(AlgorithmDmdList));
            }
        }

        /// <summary>
        /// Localized label text for the short demand value, set once in OnBind.
        /// </summary>
        private string algorithmDmdShortTxt;
        public string AlgorithmDmdShortTxt
        {
            get => algorithmDmdShortTxt;
            set
            {
                if (string.Equals(algorithmDmdShortTxt, value, StringComparison.Ordinal))
                    return;
                algorithmDmdShortTxt = value;
                OnPropertyChanged(nameof(AlgorithmDmdShortTxt));
            }
        }

        private string algorithmDmdLongTxt;
        public string AlgorithmDmdLongTxt
        {
            get => algorithmDmdLongTxt;
            set
            {
                if (string.Equals(algorithmDmdLongTxt, value, StringComparison.Ordinal))
                    return;
                algorithmDmdLongTxt = value;
                OnPropertyChanged(nameof(AlgorithmDmdLongTxt));
            }
        }

        /// <summary>
        /// Set in OnBind from UseHeatPump alone; the three heat strings below are filled only while
        /// that flag is set.
        /// </summary>
        private Visibility pumpControlHeatVisibility;
        public Visibility PumpControlHeatVisibility
        {
            get => pumpControlHeatVisibility;
            set
            {
                if (pumpControlHeatVisibility == value)
                    return;
                pumpControlHeatVisibility = value;
                OnPropertyChanged(nameof(PumpControlHeatVisibility));
            }
        }
        private string pumpControlHeatState;
        public string PumpControlHeatState
        {
            get => pumpControlHeatState;
            set
            {
                if (string.Equals(pumpControlHeatState, value, StringComparison.Ordinal))
                    return;
                pumpControlHeatState = value;
                OnPropertyChanged(nameof(PumpControlHeatState));
            }
        }

        private string pumpControlHeatTimerPump;
        public string PumpControlHeatTimerPump
        {
            get => pumpControlHeatTimerPump;
            set
            {
                if (string.Equals(pumpControlHeatTimerPump, value, StringComparison.Ordinal))
                    return;
                pumpControlHeatTimerPump = value;
                OnPropertyChanged(nameof(PumpControlHeatTimerPump));
            }
        }

        private string pumpControlHeatTimerValve;
        public string PumpControlHeatTimerValve
        {
            get => pumpControlHeatTimerValve;
            set
            {
                if (string.Equals(pumpControlHeatTimerValve, value, StringComparison.Ordinal))
                    return;
                pumpControlHeatTimerValve = value;
                OnPropertyChanged(nameof(PumpControlHeatTimerValve));
            }
        }

        /// <summary>
        /// Set in OnBind from UseCoolPump alone; the three cool strings below are filled only while
        /// that flag is set.
        /// </summary>
        private Visibility pumpControlCoolVisibility;
        public Visibility PumpControlCoolVisibility
        {
            get => pumpControlCoolVisibility;
            set
            {
                if (pumpControlCoolVisibility == value)
                    return;
                pumpControlCoolVisibility = value;
                OnPropertyChanged(nameof(PumpControlCoolVisibility));
            }
        }
        private string pumpControlCoolState;
        public string PumpControlCoolState
        {
            get => pumpControlCoolState;
            set
            {
                if (string.Equals(pumpControlCoolState, value, StringComparison.Ordinal))
                    return;
                pumpControlCoolState = value;
                OnPropertyChanged(nameof(PumpControlCoolState));
            }
        }

        private string pumpControlCoolTimerPump;
        public string PumpControlCoolTimerPump
        {
            get => pumpControlCoolTimerPump;
            set
            {
                if (string.Equals(pumpControlCoolTimerPump, value, StringComparison.Ordinal))
                    return;
                pumpControlCoolTimerPump = value;
                OnPropertyChanged(nameof(PumpControlCoolTimerPump));
            }
        }

        private string pumpControlCoolTimerValve;
        public string PumpControlCoolTimerValve
        {
            get => pumpControlCoolTimerValve;
            set
            {
                if (string.Equals(pumpControlCoolTimerValve, value, StringComparison.Ordinal))
                    return;
                pumpControlCoolTimerValve = value;
                OnPropertyChanged(nameof(PumpControlCoolTimerValve));
            }
        }
        #endregion

        protected override void OnUpdateLive()
        {
            // State is refreshed unconditionally, whatever the configuration flags are.
            State = GetValueStr(FxModel.Status.State);
            Tout = GetValueStr(FxModel.Status.TimerDisableLive);
            // A true ToutInv replaces the reading with the text NULL. Otherwise the Tout status is
            // formatted through GetValueStr.
            if (FxModel.Status.ToutInv.CurrentValue == true)
            {
                Tout = "NULL";
            }
            else
            {
                Tout = GetValueStr(FxModel.Status.Tout);
            }
            // TimerDisableRunning shows the live disable timer.
            TimerDisableRunning = GetValueStr(FxModel.Status.TimerDisableLive);

            // The flags are read again on each refresh, so the sections filled follow the current
            // configuration even though visibility was fixed at bind. Strings for a section whose
            // flag is clear keep their last values.
            TemperatureSystemEnum.ConfigFlag config = (TemperatureSystemEnum.ConfigFlag)FxModel.Config.Content.Value;
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseSeasonRTC))
            {
                // The season state text is derived from the status Flags value by the enum helper.
                SeasonRtcState = TemperatureSystemEnum.GetSeasonRtcStateString(FxModel.Status.Flags.CurrentValue);
            }
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseAlgorithm))
            {
                // The algorithm state text comes from the enum helper, and both demand values are
                // shown with their default ToString formatting.
                AlgorithmState = TemperatureSystemEnum.GetAlgorithmStateString(FxModel.AlgorithmStatus.State.CurrentValue);
                AlgorithmDmdShort = FxModel.AlgorithmStatus.DmdShort.CurrentValue.ToString();
                AlgorithmDmdLong = FxModel.AlgorithmStatus.DmDLong.CurrentValue.ToString();

                // Rows go into a plain list first, and each is numbered by list.Count before it is
                // added, so indexes run 0, 1, 2 and so on. For example, a DmdList of 1.5 and 2.0
                // gives rows (0, 1.5) and (1, 2.0). A null DmdList gives an empty collection.
                IList<RowAlgorithm> list = new List<RowAlgorithm>();
                if (FxModel.AlgorithmStatus.DmdList != null)
                {
                    foreach (var item in FxModel.AlgorithmStatus.DmdList)
                    {
                        list.Add(new RowAlgorithm(list.Count, item));
                    }
                }

                // A new collection is assigned first and then filled with AddRange, so the view is
                // pointed at the new instance before the rows arrive.
                AlgorithmDmdList = new AsyncObservableCollection<RowAlgorithm>();
                AlgorithmDmdList.AddRange(list);
            }

            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseHeatPump))
            {
                // The pump state text comes from the enum helper, and the pump and valve delay
                // timers are formatted by GetValueStr; the cool branch below does the same from
                // PumpCoolingStatus.
                PumpControlHeatState = TemperatureSystemEnum.GetPumpControlStateString(FxModel.PumpHeatingStatus.State.CurrentValue);
                PumpControlHeatTimerPump = GetValueStr(FxModel.PumpHeatingStatus.DelayPumpLive);
                PumpControlHeatTimerValve = GetValueStr(FxModel.PumpHeatingStatus.DelayValveLive);
            }

            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.UseCoolPump))
            {
                PumpControlCoolState = TemperatureSystemEnum.GetPumpControlStateString(FxModel.PumpCoolingStatus.State.CurrentValue);
                PumpControlCoolTimerPump = GetValueStr(FxModel.PumpCoolingStatus.DelayPumpLive);
                PumpControlCoolTimerValve = GetValueStr(FxModel.PumpCoolingStatus.DelayValveLive);
            }

        }
    }


}
