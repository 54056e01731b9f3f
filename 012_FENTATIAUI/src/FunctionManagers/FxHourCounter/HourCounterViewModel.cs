/*
 * Backs the hour-counter function editor. It wraps an FnHourCounter taken from the given
 * IFunction, or a new one when none is given, copies its settings into bindable properties and
 * writes them back in OnSaveViewModel. The constructor also builds an editor, four link pages for
 * alarms, commands, outputs and feedbacks, and five pages that each pair a user control with a
 * group. UpdateLabelAndResolution runs when TimeUnit changes and once at the end of the
 * constructor. It rounds LimitMax to the chosen resolution, stores dynamic settings on the model
 * and pushes the unit, range and multiplier onto the main signal. It then refreshes the views that
 * show that signal.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.UI.FunctionManagers.FxHourCounter.Editor;
using FENTATIA.UI.FunctionManagers.FxHourCounter.Pages;
using FENTATIA.UI.MainView;
using ResourceLoader.Images;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter
{
    public class HourCounterViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// While true, UpdateLabelAndResolution returns at once. The constructor sets it while it
        /// seeds the properties, so the TimeUnit setter cannot run the update before Editor, the
        /// link pages and the signal rows exist.
        /// </summary>
        private bool _disableUpdate;

        /// <summary>
        /// Fixed at construction and copied into LimitMaxMax. It is not read anywhere else in this
        /// class.
        /// </summary>
        public double IntLimitMax { get; }

        #region model

        public FnHourCounter FxModel { get; }

        #endregion model

        public HourCounterViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            IntLimitMax = 2.0E9;
            if (iFun != null)
            {
                // An existing function is taken from the IFunction as the typed FnHourCounter. A
                // null iFun instead builds a fresh model and flags it as new.
                FxModel = iFun.GetAsPredefinedTypedFunction<FnHourCounter>();
            }
            else
            {
                FxModel = new FnHourCounter(null);
                NewCreated = true;
            }
            // The base class gets the same model instance through FxBaseModel, so base logic and
            // this class act on one object.
            FxBaseModel = FxModel;
            TimeUnitList = HourCounterEnum.GetMapTimeUnit();
            ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();
            InputModeList = HourCounterEnum.GetMapInputMode();
            _disableUpdate = true;
            UserNote = FxModel.UserNote.Content.Value;
            TitleAlarm = FxModel.TitleAlarm.Content.Value;
            TimeUnit = FxModel.TimeUnit.Content.Value;
            Resolution = FxModel.Resolution.Content.Value;
            LimitMax = FxModel.LimitMax.Content.Value;
            LimitMaxTxt = FxModel.LimitMax.Content.GetLabelWithUnit();
            LimitMaxMax = IntLimitMax;
            // InputMode's setter is not guarded by _disableUpdate. When the loaded value differs
            // from 0, it calls StoreDynamicSettings at this point. It is assigned after TimeUnit,
            // Resolution and LimitMax, so that call receives the loaded values and not the field
            // defaults.
            InputMode = FxModel.InputMode.Content.Value;
            Editor = new EditorViewModel(FxModel);
            // The alarm link page is filtered to signals of the Intrusion alarm type. The outputs
            // page uses a different LinkPageViewModel type, built with only the model group, a
            // filter and this view model.
            LinkPageAlarms = new LinkPageViewModel(FxModel.LocalAlarms, LocalGroupHelper.GetFilterAlarmSignals(ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Intrusion), this, true, true);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this, true, true);
            LinkPageOutputs = new Pages.LinkOutputs.LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);
            // Registers each link page with the base class. The same four instances are later
            // saved in OnSaveViewModel and unbound in OnDisposePages.
            AddToPageLinks(LinkPageAlarms);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            // The input-signals page is backed by the alarms link page. The other signal pages use
            // the link page of the same name. The options page has no link page.
            PageInputSignals = new FunctionManagerPageViewModel(new InputUc(), GroupInput, LinkPageAlarms, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            // The options page is the one shown first.
            PageOptions.IsSelected = true;
            _disableUpdate = false;
            // First effective run of the update, now that every collaborator it touches exists.
            // For example, a stored LimitMax of 12.3456 with Resolution 2 becomes 12.35 here,
            // before PostLoad runs.
            UpdateLabelAndResolution();
            PostLoad();
        }

        #region save

        /// <summary>
        /// Copies every bindable value back into the model's Content values. It then saves the
        /// editor and each link page; the null-conditional calls skip any that were never built.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // IconSelected comes from OnLoadIcons. If the stored key matched neither icon,
            // FirstOrDefault yielded the default pair and its Key is written here.
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.TitleAlarm.Content.Value = TitleAlarm;
            FxModel.TimeUnit.Content.Value = TimeUnit;
            FxModel.Resolution.Content.Value = Resolution;
            FxModel.LimitMax.Content.Value = LimitMax;
            FxModel.InputMode.Content.Value = InputMode;
            Editor?.Save();
            LinkPageAlarms?.Save();
            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();
        }

        #endregion save

        #region Pages

        /// <summary>
        /// Every page, link page, editor and list property below follows one pattern: the setter
        /// returns when the new value Equals the old one, and otherwise stores it and raises
        /// PropertyChanged with the property name.
        /// </summary>
        private FunctionManagerPageViewModel _pageOptions;

        public FunctionManagerPageViewModel PageOptions
        {
            get { return _pageOptions; }
            set
            {
                if (Equals(_pageOptions, value))
                    return;
                _pageOptions = value;
                OnPropertyChanged("PageOptions");
            }
        }

        private FunctionManagerPageViewModel _pageInputSignals;

        public FunctionManagerPageViewModel PageInputSignals
        {
            get { return _pageInputSignals; }
            set
            {
                if (Equals(_pageInputSignals, value))
                    return;
                _pageInputSignals = value;
                OnPropertyChanged("PageInputSignals");
            }
        }

        private FunctionManagerPageViewModel _pageCommandSignals;

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get { return _pageCommandSignals; }
            set
            {
                if (Equals(_pageCommandSignals, value))
                    return;
                _pageCommandSignals = value;
                OnPropertyChanged("PageCommandSignals");
            }
        }

        private FunctionManagerPageViewModel _pageOutputSignals;

        public FunctionManagerPageViewModel PageOutputSignals
        {
            get { return _pageOutputSignals; }
            set
            {
                if (Equals(_pageOutputSignals, value))
                    return;
                _pageOutputSignals = value;
                OnPropertyChanged("PageOutputSignals");
            }
        }

        private FunctionManagerPageViewModel _pageFeedbackSignals;

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get { return _pageFeedbackSignals; }
            set
            {
                if (Equals(_pageFeedbackSignals, value))
                    return;
                _pageFeedbackSignals = value;
                OnPropertyChanged("PageFeedbackSignals");
            }
        }

        private LinkPageViewModel _linkPageCommands;

        public LinkPageViewModel LinkPageCommands
        {
            get { return _linkPageCommands; }
            set
            {
                if (Equals(_linkPageCommands, value))
                    return;
                _linkPageCommands = value;
                OnPropertyChanged("LinkPageCommands");
            }
        }

        private LinkPageViewModel _linkPageFeedbacks;

        public LinkPageViewModel LinkPageFeedbacks
        {
            get { return _linkPageFeedbacks; }
            set
            {
                if (Equals(_linkPageFeedbacks, value))
                    return;
                _linkPageFeedbacks = value;
                OnPropertyChanged("LinkPageFeedbacks");
            }
        }

        private LinkPageViewModel _linkPageAlarms;

        public LinkPageViewModel LinkPageAlarms
        {
            get { return _linkPageAlarms; }
            set
            {
                if (Equals(_linkPageAlarms, value))
                    return;
                _linkPageAlarms = value;
                OnPropertyChanged("LinkPageAlarms");
            }
        }

        /// <summary>
        /// A separate LinkPageViewModel type from Pages.LinkOutputs, unlike the other three link
        /// pages.
        /// </summary>
        private Pages.LinkOutputs.LinkPageViewModel _linkPageOutputs;

        public Pages.LinkOutputs.LinkPageViewModel LinkPageOutputs
        {
            get { return _linkPageOutputs; }
            set
            {
                if (Equals(_linkPageOutputs, value))
                    return;
                _linkPageOutputs = value;
                OnPropertyChanged("LinkPageOutputs");
            }
        }

        /// <summary>
        /// Unbinds the four link pages; each one that is null is skipped.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageAlarms?.Unbind();
            LinkPageOutputs?.Unbind();
        }

        #endregion Pages

        #region Icons

        protected override void OnLoadIcons()
        {
            // Offers exactly two icons, keyed HourCounter0 and HourCounter1.
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("HourCounter0", CustomIconHelper.GetIcon("HourCounter0")));
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("HourCounter1", CustomIconHelper.GetIcon("HourCounter1")));
            // Selects the entry whose key equals the model's stored icon key.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        #endregion Icons

        #region Load / save

        protected override void OnLoadFunctionSignals()
        {
            // Clearing first keeps repeated loads from adding duplicate rows. Each signal row is
            // followed by AddSignalLinks for that signal.
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigWarning));
            AddSignalLinks(FxModel.SigWarning);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigAlarm));
            AddSignalLinks(FxModel.SigAlarm);
            // Only the custom signal row receives the stored CustomOptions flags and the state-bit
            // map, so OnSaveFunctionSignals can read its flags back.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, HourCounterEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);
        }

        protected override void OnSaveFunctionSignals()
        {
            // Finds the custom row by matching RowId against SigCustom1's UId. If no row matches,
            // CustomOptions keeps its current value.
            RowBaseSignalViewModel custom = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (custom != null)
                FxModel.CustomOptions.Content.Value = custom.GetFlags();
        }

        #endregion Load / save

        #region Editor

        private EditorViewModel _editor;

        public EditorViewModel Editor
        {
            get { return _editor; }
            set
            {
                if (Equals(_editor, value))
                    return;
                _editor = value;
                OnPropertyChanged("Editor");
            }
        }

        #endregion Editor

        #region input mode

        /// <summary>
        /// Filled from HourCounterEnum.GetMapInputMode. Its int keys are the values InputMode holds
        /// and saves.
        /// </summary>
        private IDictionary<int, string> _inputModeList;

        public IDictionary<int, string> InputModeList
        {
            get { return _inputModeList; }
            set
            {
                if (Equals(_inputModeList, value))
                    return;
                _inputModeList = value;
                OnPropertyChanged("InputModeList");
            }
        }

        private int _inputMode;

        public int InputMode
        {
            get { return _inputMode; }
            set
            {
                // A real change stores dynamic settings immediately with the current TimeUnit,
                // Resolution and LimitMax. Unlike TimeUnit, it does not run
                // UpdateLabelAndResolution.
                if (_inputMode != value)
                {
                    _inputMode = value;
                    OnPropertyChanged("InputMode");
                    FxModel.StoreDynamicSettings(TimeUnit, Resolution, LimitMax, InputMode);
                }
            }
        }

        #endregion input mode

        #region title alarm

        private string _titleAlarm;

        public string TitleAlarm
        {
            get { return _titleAlarm; }
            set
            {
                if (string.Equals(_titleAlarm, value, System.StringComparison.Ordinal))
                    return;
                _titleAlarm = value;
                OnPropertyChanged("TitleAlarm");
            }
        }

        #endregion title alarm

        #region timer

        private IDictionary<int, string> _timeUnitList;

        public IDictionary<int, string> TimeUnitList
        {
            get { return _timeUnitList; }
            set
            {
                if (Equals(_timeUnitList, value))
                    return;
                _timeUnitList = value;
                OnPropertyChanged("TimeUnitList");
            }
        }

        private int _timeUnit;

        public int TimeUnit
        {
            get { return _timeUnit; }
            set
            {
                // A changed time unit reruns the whole update, which also recomputes the main
                // signal's multiplier.
                if (_timeUnit != value)
                {
                    _timeUnit = value;
                    OnPropertyChanged("TimeUnit");
                    UpdateLabelAndResolution();
                }
            }
        }

        private string _timeLabel;

        public string TimeLabel
        {
            get { return _timeLabel; }
            set
            {
                if (string.Equals(_timeLabel, value, System.StringComparison.Ordinal))
                    return;
                _timeLabel = value;
                OnPropertyChanged("TimeLabel");
            }
        }

        private IDictionary<int, string> _resolutionList;

        public IDictionary<int, string> ResolutionList
        {
            get { return _resolutionList; }
            set
            {
                if (Equals(_resolutionList, value))
                    return;
                _resolutionList = value;
                OnPropertyChanged("ResolutionList");
            }
        }

        private int _resolution;

        public int Resolution
        {
            get { return _resolution; }
            set
            {
                // This setter only notifies. The increment and the rounding of LimitMax follow the
                // new value the next time UpdateLabelAndResolution runs.
                if (_resolution != value)
                {
                    _resolution = value;
                    OnPropertyChanged("Resolution");
                }
            }
        }

        private double _increment;

        public double Increment
        {
            get { return _increment; }
            set
            {
                // The exact double comparison works because the update only ever assigns the
                // constants 0.1, 0.01, 0.001 or 1.
                if (_increment == value)
                    return;
                _increment = value;
                OnPropertyChanged("Increment");
            }
        }

        /// <summary>
        /// Recomputes everything derived from Resolution and TimeUnit, then pushes it to the model,
        /// the main signal and the views that display it.
        /// </summary>
        public void UpdateLabelAndResolution()
        {
            if (_disableUpdate)
                return;
            // Resolution 1, 2 and 3 map to steps of 0.1, 0.01 and 0.001, and LimitMax is rounded
            // to that many decimals. For example, Resolution 3 turns 7.12345 into 7.123.
            switch (Resolution)
            {
                case 1:
                    Increment = 0.1;
                    LimitMax = System.Math.Round(LimitMax, 1);
                    break;
                case 2:
                    Increment = 0.01;
                    LimitMax = System.Math.Round(LimitMax, 2);
                    break;
                case 3:
                    Increment = 0.001;
                    LimitMax = System.Math.Round(LimitMax, 3);
                    break;
                // Any other resolution, including 0, uses step 1 and rounds to a whole number.
                // Math.Round rounds midpoints to even here, so 2.5 becomes 2 and 3.5 becomes 4.
                default:
                    Increment = 1;
                    LimitMax = System.Math.Round(LimitMax);
                    break;
            }
            // Stores the rounded values first, then reads back the model's computed settings;
            // label, resolution and limits below come from that result.
            FxModel.StoreDynamicSettings(TimeUnit, Resolution, LimitMax, InputMode);
            // If the settings are not a DynamicSettingsHourCounter, the method stops here. The
            // main signal, the main row's editor, the Editor and the command links are then left
            // unrefreshed.
            if (FxModel.GetDynamicSettings() is not DynamicSettingsHourCounter dynMain)
                return;
            SignalProperty signal = FxModel.SigMain.GetSignalProperty();
            signal.LabelUnit.Value = dynMain.LabelUnit;
            // The stored resolution int is cast directly to ResolutionEnum, so both must use the
            // same numbering.
            signal.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynMain.Resolution;
            signal.ValueMin.Value = dynMain.LimitMin;
            signal.ValueMax.Value = dynMain.LimitMax;
            // Multipliers equal 1/60 for 0 and any unlisted unit, 1/3600 for 1 and 1/86400 for 2;
            // unit 3 leaves values unscaled.
            switch (TimeUnit)
            {
                default:
                    signal.Multiplier.Value = 0.016666666666666666;
                    break;
                case 1:
                    signal.Multiplier.Value = 0.0002777777777777778;
                    break;
                case 2:
                    signal.Multiplier.Value = 1.1574074074074073e-05;
                    break;
                case 3:
                    signal.Multiplier.Value = 1.0;
                    break;
            }
            // Picks the main signal's own row, the one whose RowId and RowParentId both equal
            // SigMain's UId, so its global editor panel shows the new label and range.
            RowBaseSignalViewModel rowMain = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigMain.UId && o.RowParentId == FxModel.SigMain.UId);
            if (rowMain?.PanelEditorGlobal != null)
                rowMain.PanelEditorGlobal.GetViewModel().Reload();
            // The editor and the command link page are refreshed last, after the signal property
            // holds the new values.
            if (Editor != null)
                Editor.Refresh();
            if (LinkPageCommands != null)
                LinkPageCommands.Refresh();
        }

        #endregion timer

        #region HourCounter

        /// <summary>
        /// Assigned once in the constructor from the model's labelled limit. Later changes to
        /// LimitMax do not update it.
        /// </summary>
        private string _limitMaxTxt;

        public string LimitMaxTxt
        {
            get { return _limitMaxTxt; }
            set
            {
                if (string.Equals(_limitMaxTxt, value, System.StringComparison.Ordinal))
                    return;
                _limitMaxTxt = value;
                OnPropertyChanged("LimitMaxTxt");
            }
        }

        /// <summary>
        /// Holds the upper bound published next to LimitMax. Neither setter compares the two
        /// values.
        /// </summary>
        private double _limitMaxMax;

        public double LimitMaxMax
        {
            get { return _limitMaxMax; }
            set
            {
                if (_limitMaxMax == value)
                    return;
                _limitMaxMax = value;
                OnPropertyChanged("LimitMaxMax");
            }
        }

        private double _limitMax;

        public double LimitMax
        {
            get { return _limitMax; }
            set
            {
                // No clamping happens here. The rounding in UpdateLabelAndResolution assigns
                // through this setter, so a value changed by rounding raises a notification.
                if (_limitMax != value)
                {
                    _limitMax = value;
                    OnPropertyChanged("LimitMax");
                }
            }
        }

        #endregion HourCounter
    }
}
