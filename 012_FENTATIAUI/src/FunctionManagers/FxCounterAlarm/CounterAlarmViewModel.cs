/*
 * Edits one counter-alarm function: it loads the FnCounterAlarm settings into bindable properties,
 * builds the option, input, command, output, feedback and calendar pages, and writes the values
 * back to the model on save. Changes to control mode, time unit, time resolution, time thresholds
 * and inactivity unit run NotifyValues. NotifyValues recomputes section visibility, step sizes and
 * rounding, stores the dynamic settings in the model, pushes units and limits onto the signals,
 * and narrows the signal list to the signals the current mode uses. A _disableUpdate flag holds
 * back that recomputation while the constructor fills properties, and one NotifyValues call
 * follows once every sub view model exists. Signal rows are built in OnLoadFunctionSignals, and
 * the custom signal's flags are read back in OnSaveFunctionSignals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Mvvm;
using ResourceLoader;
using ResourceLoader.Images;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Controls.LogComponents.LabelUnitSelector;
using FENTATIA.UI.FunctionManagers.FxCounterAlarm.Editor;
using FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm
{
    /// <summary>
    /// Fills the FunctionManagerBaseViewModel hooks (save, options update, page disposal, icons,
    /// signal load and save) for the counter-alarm function. FxBaseModel points at the same model
    /// object, so base-class code and this class work on one instance.
    /// </summary>
    public class CounterAlarmViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// One page view model per tab, each created once in the constructor and paired with a user
        /// control. All but the options and calendar pages also get the link page that supplies
        /// their content.
        /// </summary>
        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageInputSignals;
        private FunctionManagerPageViewModel _pageCommandSignals;
        private FunctionManagerPageViewModel _pageOutputSignals;
        private FunctionManagerPageViewModel _pageFeedbackSignals;
        private FunctionManagerPageViewModel _pageLocalCalendar;
        /// <summary>
        /// The outputs page uses a LinkPageViewModel from the Pages.LinkOutputs namespace, a
        /// different type from the one used for commands, feedbacks and inputs.
        /// </summary>
        private LinkPageViewModel _linkPageCommands;
        private LinkPageViewModel _linkPageFeedbacks;
        private LinkPageViewModel _linkPageInputs;
        private LocalCalendarViewModel _calendarContent;
        private Pages.LinkOutputs.LinkPageViewModel _linkPageOutputs;
        private LabelUnitSelectorContent _labelUnitSelector;
        private string _comboImagePanelSelector;
        private string _countLabel;
        private IDictionary<int, string> _resolutionList;
        private int _countResolution;
        private IDictionary<int, string> _timeUnitList;
        private int _timeUnit;
        private string _timeLabel;
        private int _timeResolution;
        /// <summary>
        /// ControlMode is used as a key into a control-mode map when its description is resolved,
        /// so only keys present in that map are valid modes.
        /// </summary>
        private IDictionary<int, string> _controlModeList;
        private string _controlModeDesc;
        private int _controlMode;
        private int _inactivityUnit;
        private string _titleAlarm;
        /// <summary>
        /// Thresholds the user edits. The Txt strings are their captions with the unit appended,
        /// and the Limit values are bounds read from the model properties' own Min and Max.
        /// </summary>
        private double _countMax;
        private double _countMin;
        private string _countMaxTxt;
        private string _countMinTxt;
        private double _limitCountMin;
        private double _limitCountMax;
        private double _timeMax;
        private double _timeMin;
        private string _timeMaxTxt;
        private string _timeMinTxt;
        private double _limitTimeMin;
        private double _limitTimeMax;
        /// <summary>
        /// Written only by NotifyValues, from the control mode.
        /// </summary>
        private Visibility _countVisibility;
        private Visibility _timeVisibility;
        private Visibility _InactVisibility;
        /// <summary>
        /// Step sizes set in NotifyValues from the count and time resolutions.
        /// </summary>
        private double _countIncrement;
        private double _timeIncrement;
        private EditorViewModel _editor;

        /// <summary>
        /// While true, NotifyValues returns at once. The constructor keeps it true while it copies
        /// model values into properties whose setters would otherwise call NotifyValues before
        /// LabelUnitSelector and the pages exist.
        /// </summary>
        private bool _disableUpdate;

        /// <summary>
        /// Typed model, assigned in both constructor branches and never replaced afterwards.
        /// </summary>
        public FnCounterAlarm FxModel { get; }

        public CounterAlarmViewModel(MainViewViewModel mvvm, IFunction? iFun) : base(mvvm)
        {
            // An existing function is converted to its typed form. Without one, a fresh
            // FnCounterAlarm is created and NewCreated is set to true.
            if (iFun is not null)
            {
                FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedTypedFunction<FnCounterAlarm>(iFun);
            }
            else
            {
                FxModel = new FnCounterAlarm();
                NewCreated = true;
            }

            FxBaseModel = FxModel;

            // The option maps are loaded before the dynamic-settings check, so the combo sources
            // are filled even when construction stops early.
            ResolutionList = Resolution.GetMapResolution();
            TimeUnitList = CounterAlarmEnum.GetMapTimeUnit();
            ControlModeList = CounterAlarmEnum.GetMapControlMode();

            // If the dynamic settings are not the counter-alarm kind, construction ends here. The
            // editor, selector, link pages, pages and calendar stay null and PostLoad is not
            // called; the null-conditional calls in OnSaveViewModel and OnDisposePages then skip
            // them.
            if (FxModel.GetDynamicSettings() is not DynamicSettingsCounterAlarm dynamicSettings)
            {
                return;
            }

            UserNote = FxModel.UserNote.Content.Value;

            // ControlMode, TimeUnit, TimeResolution, TimeMax, TimeMin and InactivityUnit all call
            // NotifyValues from their setters. NotifyValues reads LabelUnitSelector and stores
            // dynamic settings, so with the flag set those calls return at once instead of storing
            // half-loaded values.
            _disableUpdate = true;
            ControlMode = FxModel.ControlMode.Content.Value;
            TitleAlarm = FxModel.TitleAlarm.Content.Value;
            CountLabel = FxModel.CountLabel.Content.Value;
            CountResolution = FxModel.CountResolution.Content.Value;
            CountMax = FxModel.CountMax.Content.Value;
            // The upper count limit comes from CountMax's Max and the lower from CountMin's Min.
            // The time limits below follow the same pattern with TimeMax and TimeMin.
            LimitCountMax = FxModel.CountMax.Content.Max;
            CountMin = FxModel.CountMin.Content.Value;
            LimitCountMin = FxModel.CountMin.Content.Min;
            TimeUnit = FxModel.TimeUnit.Content.Value;
            // TimeLabel has no model property of its own and is taken from the dynamic settings.
            TimeLabel = dynamicSettings.TimeLabel;
            TimeResolution = FxModel.TimeResolution.Content.Value;
            TimeMax = FxModel.TimeMax.Content.Value;
            LimitTimeMax = FxModel.TimeMax.Content.Max;
            TimeMin = FxModel.TimeMin.Content.Value;
            LimitTimeMin = FxModel.TimeMin.Content.Min;
            InactivityUnit = FxModel.InactivityUnit.Content.Value;

            // The editor works on the same FxModel; NotifyValues refreshes it and OnSaveViewModel
            // saves it.
            Editor = new EditorViewModel(FxModel, null, 0, true);

            // The selector is seeded with the loaded count label. From then on NotifyValues copies
            // GetLabel() back into CountLabel, so the selector becomes the source of that label.
            LabelUnitSelector = new LabelUnitSelectorContent(CountLabel, this);

            // Each link page wraps one of the model's local signal groups with a filter from
            // LocalGroupHelper; the command filter is requested with false.
            LinkPageInputs = new LinkPageViewModel(FxModel.LocalInputs, LocalGroupHelper.GetFilterCounterInputs(), this);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this);
            LinkPageOutputs = new Pages.LinkOutputs.LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            // Only the four link pages are registered with AddToPageLinks; the calendar view model
            // is not.
            AddToPageLinks(LinkPageInputs);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);

            // The pages are built after the link pages because four of them take a link page as
            // their content.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageInputSignals = new FunctionManagerPageViewModel(new InputUc(), GroupCounter, LinkPageInputs, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new OutputsUc(), GroupOutput, LinkPageOutputs, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

            // The options tab is the one selected at start.
            PageOptions.IsSelected = true;

            // The flag must be cleared before NotifyValues, otherwise this single recomputation
            // would also be skipped. PostLoad runs after it, when visibility, step sizes and the
            // signal list are already set.
            _disableUpdate = false;
            NotifyValues();

            PostLoad();
        }

        /// <summary>
        /// Copies every edited value back to the model, then lets each sub view model save its own
        /// part. Sub view models that were never created because construction ended early are
        /// skipped.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // IconSelected.Key is the icon OnLoadIcons matched or the one the user picked.
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.ControlMode.Content.Value = ControlMode;
            FxModel.InactivityUnit.Content.Value = InactivityUnit;
            FxModel.TitleAlarm.Content.Value = TitleAlarm;
            FxModel.CountLabel.Content.Value = CountLabel;
            FxModel.CountResolution.Content.Value = CountResolution;
            FxModel.CountMax.Content.Value = CountMax;
            FxModel.CountMin.Content.Value = CountMin;
            FxModel.TimeUnit.Content.Value = TimeUnit;
            FxModel.TimeResolution.Content.Value = TimeResolution;
            FxModel.TimeMax.Content.Value = TimeMax;
            FxModel.TimeMin.Content.Value = TimeMin;

            // Stores with the same ten arguments NotifyValues uses. This keeps the dynamic
            // settings equal to the saved values even when no recomputation ran after the last
            // edit, for example after a CountResolution change, whose setter does not call
            // NotifyValues.
            FxModel.StoreDynamicSettings(ControlMode, CountLabel, CountResolution, CountMax, CountMin, TimeUnit, TimeResolution, TimeMax, TimeMin, InactivityUnit);

            Editor?.Save();

            // The link pages and the calendar save after the function's own values have been
            // written.
            LinkPageInputs?.Save();
            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();

            CalendarContent?.Save();
        }

        /// <summary>
        /// Option changes reported by the base class rerun the full recomputation.
        /// </summary>
        protected override void OnUpdateOptions()
        {
            NotifyValues();
        }

        /// <summary>
        /// Change-notifying property: a value that Equals the current one raises no notification.
        /// The other page and link-page properties below follow the same pattern.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                if (Equals(_pageOptions, value))
                {
                    return;
                }

                _pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }

        public FunctionManagerPageViewModel PageInputSignals
        {
            get => _pageInputSignals;
            set
            {
                if (Equals(_pageInputSignals, value))
                {
                    return;
                }

                _pageInputSignals = value;
                OnPropertyChanged(nameof(PageInputSignals));
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _pageCommandSignals;
            set
            {
                if (Equals(_pageCommandSignals, value))
                {
                    return;
                }

                _pageCommandSignals = value;
                OnPropertyChanged(nameof(PageCommandSignals));
            }
        }

        public FunctionManagerPageViewModel PageOutputSignals
        {
            get => _pageOutputSignals;
            set
            {
                if (Equals(_pageOutputSignals, value))
                {
                    return;
                }

                _pageOutputSignals = value;
                OnPropertyChanged(nameof(PageOutputSignals));
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => _pageFeedbackSignals;
            set
            {
                if (Equals(_pageFeedbackSignals, value))
                {
                    return;
                }

                _pageFeedbackSignals = value;
                OnPropertyChanged(nameof(PageFeedbackSignals));
            }
        }

        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get => _pageLocalCalendar;
            set
            {
                if (Equals(_pageLocalCalendar, value))
                {
                    return;
                }

                _pageLocalCalendar = value;
                OnPropertyChanged(nameof(PageLocalCalendar));
            }
        }

        public LinkPageViewModel LinkPageCommands
        {
            get => _linkPageCommands;
            set
            {
                if (Equals(_linkPageCommands, value))
                {
                    return;
                }

                _linkPageCommands = value;
                OnPropertyChanged(nameof(LinkPageCommands));
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get => _linkPageFeedbacks;
            set
            {
                if (Equals(_linkPageFeedbacks, value))
                {
                    return;
                }

                _linkPageFeedbacks = value;
                OnPropertyChanged(nameof(LinkPageFeedbacks));
            }
        }

        public LinkPageViewModel LinkPageInputs
        {
            get => _linkPageInputs;
            set
            {
                if (Equals(_linkPageInputs, value))
                {
                    return;
                }

                _linkPageInputs = value;
                OnPropertyChanged(nameof(LinkPageInputs));
            }
        }

        public LocalCalendarViewModel CalendarContent
        {
            get => _calendarContent;
            set
            {
                if (Equals(_calendarContent, value))
                {
                    return;
                }

                _calendarContent = value;
                OnPropertyChanged(nameof(CalendarContent));
            }
        }

        public Pages.LinkOutputs.LinkPageViewModel LinkPageOutputs
        {
            get => _linkPageOutputs;
            set
            {
                if (Equals(_linkPageOutputs, value))
                {
                    return;
                }

                _linkPageOutputs = value;
                OnPropertyChanged(nameof(LinkPageOutputs));
            }
        }

        protected override void OnDisposePages()
        {
            // Unbinds each link page and the calendar. The null-conditional calls cover a
            // constructor that returned before creating them.
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageInputs?.Unbind();
            CalendarContent?.Unbind();
            LinkPageOutputs?.Unbind();
        }

        protected override void OnLoadIcons()
        {
            // Two fixed icons are offered. The selection is the entry whose key equals the model's
            // stored icon name, or the default KeyValuePair (null key and image) when none
            // matches.
            IconList.Add(new KeyValuePair<string, ImageSource>("CounterAlarm0", CustomIconHelper.GetIcon("CounterAlarm0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("CounterAlarm1", CustomIconHelper.GetIcon("CounterAlarm1")));
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        protected override void OnLoadFunctionSignals()
        {
            // Rebuilds the signal grid from scratch with nine rows in a fixed order, each followed
            // by AddSignalLinks for the same signal. Clearing first keeps a reload from
            // duplicating rows.
            SignalList.Clear();

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCountValue));
            AddSignalLinks(FxModel.SigCountValue);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCountDelta));
            AddSignalLinks(FxModel.SigCountDelta);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigTime));
            AddSignalLinks(FxModel.SigTime);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigWarning));
            AddSignalLinks(FxModel.SigWarning);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigAlarm));
            AddSignalLinks(FxModel.SigAlarm);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigAlarmInput));
            AddSignalLinks(FxModel.SigAlarmInput);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigEnable));
            AddSignalLinks(FxModel.SigEnable);

            // The custom signal row also receives the stored CustomOptions flags and the state-bit
            // map; OnSaveFunctionSignals reads the flags back with GetFlags.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, CounterAlarmEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);
        }

        // Metodo per aggiornare la lista dei segnali in base alla modalità di controllo
        private void UpdateSignalList(int ctrlMode)
        {
            // Collects the ids of the signals the mode uses and hands them to
            // UpdateSignalListFilterCriteria. Mode 0 gives State, CountValue, Warning, Alarm,
            // AlarmInput, Enable and Custom1 (7 ids). Mode 6 drops CountValue and AlarmInput and
            // adds Time (6 ids). Modes 7 and 8 give all nine. Mode 3 gives CountDelta but not
            // CountValue.
            IList<int> uids = new List<int>();

            // Uid dei segnali comuni a tutte le modalità
            uids.Add(FxModel.SigState.UId);

            // CountValue appears only in modes 0, 5 and above 6; modes 1 to 4 and 6 leave it out.
            if (ctrlMode is 0 or 5 or > 6)
            {
                uids.Add(FxModel.SigCountValue.UId);
            }
            // CountDelta appears in every mode except 0 and 6.
            if (ctrlMode is not 0 and not 6)
            {
                uids.Add(FxModel.SigCountDelta.UId);
            }

            // Time appears from mode 6 upward, including any mode above 8.
            if (ctrlMode >= 6)
            {
                uids.Add(FxModel.SigTime.UId);
            }

            // Segnali comuni a tutte le modalità
            uids.Add(FxModel.SigWarning.UId);
            uids.Add(FxModel.SigAlarm.UId);

            // AlarmInput is dropped only in mode 6.
            if (ctrlMode != 6)
            {
                uids.Add(FxModel.SigAlarmInput.UId);
            }

            uids.Add(FxModel.SigEnable.UId);
            uids.Add(FxModel.SigCustom1.UId);

            UpdateSignalListFilterCriteria(uids);
        }

        protected override void OnSaveFunctionSignals()
        {
            // Only the custom row carries flags. If no such row exists, for example because
            // signals were never loaded, CustomOptions keeps its previous value.
            RowBaseSignalViewModel? customRow = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (customRow is not null)
            {
                FxModel.CustomOptions.Content.Value = customRow.GetFlags();
            }
        }

        //region //// BINDING ////

        public LabelUnitSelectorContent LabelUnitSelector
        {
            get => _labelUnitSelector;
            set
            {
                if (Equals(_labelUnitSelector, value))
                {
                    return;
                }

                _labelUnitSelector = value;
                OnPropertyChanged(nameof(LabelUnitSelector));
            }
        }

        public string ComboImagePanelSelector
        {
            get => _comboImagePanelSelector;
            set
            {
                // String properties compare ordinally, so a change of letter case alone still
                // counts as a change and raises a notification.
                if (string.Equals(_comboImagePanelSelector, value, StringComparison.Ordinal))
                {
                    return;
                }

                _comboImagePanelSelector = value;
                OnPropertyChanged(nameof(ComboImagePanelSelector));
            }
        }

        public string CountLabel
        {
            get => _countLabel;
            set
            {
                // NotifyValues overwrites this from LabelUnitSelector on every run, so a value set
                // directly lasts only until the next recomputation.
                if (string.Equals(_countLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                _countLabel = value;
                OnPropertyChanged(nameof(CountLabel));
            }
        }

        public IDictionary<int, string> ResolutionList
        {
            get => _resolutionList;
            set
            {
                if (Equals(_resolutionList, value))
                {
                    return;
                }

                _resolutionList = value;

                OnPropertyChanged(nameof(ResolutionList));
            }
        }

        public int CountResolution
        {
            get => _countResolution;
            set
            {
                // This setter does not call NotifyValues, so a new count resolution changes step
                // and rounding only at the next recomputation triggered elsewhere.
                if (_countResolution == value)
                {
                    return;
                }

                _countResolution = value;

                OnPropertyChanged(nameof(CountResolution));
            }
        }

        public IDictionary<int, string> TimeUnitList
        {
            get => _timeUnitList;
            set
            {
                if (Equals(_timeUnitList, value))
                {
                    return;
                }

                _timeUnitList = value;

                OnPropertyChanged(nameof(TimeUnitList));
            }
        }

        public int TimeUnit
        {
            get => _timeUnit;
            set
            {
                if (_timeUnit == value)
                {
                    return;
                }

                _timeUnit = value;

                OnPropertyChanged(nameof(TimeUnit));

                // This setter, TimeResolution, ControlMode, InactivityUnit, TimeMax and TimeMin
                // all rerun NotifyValues. None of them loops, because NotifyValues never assigns
                // these properties.
                NotifyValues();
            }
        }

        public string TimeLabel
        {
            get => _timeLabel;
            set
            {
                if (string.Equals(_timeLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                _timeLabel = value;

                OnPropertyChanged(nameof(TimeLabel));
            }
        }

        public int TimeResolution
        {
            get => _timeResolution;
            set
            {
                if (_timeResolution == value)
                {
                    return;
                }

                _timeResolution = value;

                OnPropertyChanged(nameof(TimeResolution));

                NotifyValues();
            }
        }

        public IDictionary<int, string> ControlModeList
        {
            get => _controlModeList;
            set
            {
                if (Equals(_controlModeList, value))
                {
                    return;
                }

                _controlModeList = value;

                OnPropertyChanged(nameof(ControlModeList));
            }
        }

        public string ControlModeDesc
        {
            get => _controlModeDesc;
            set
            {
                if (string.Equals(_controlModeDesc, value, StringComparison.Ordinal))
                {
                    return;
                }

                _controlModeDesc = value;

                OnPropertyChanged(nameof(ControlModeDesc));
            }
        }

        public int ControlMode
        {
            get
            {
                // Every read calls GetMapControlMode and updates ControlModeDesc as a side effect,
                // including the read in NotifyValues's switch. A mode missing from the map makes
                // the dictionary indexer throw KeyNotFoundException.
                IDictionary<int, string> controlmode = CounterAlarmEnum.GetMapControlMode();

                ControlModeDesc = controlmode[_controlMode];

                return _controlMode;
            }

            set
            {
                // The description is refreshed by the getter, not here, so setting an equal value
                // returns without touching ControlModeDesc.
                if (_controlMode == value)
                {
                    return;
                }

                _controlMode = value;

                OnPropertyChanged(nameof(ControlMode));

                NotifyValues();
            }
        }

        public int InactivityUnit
        {
            get => _inactivityUnit;
            set
            {
                if (_inactivityUnit == value)
                {
                    return;
                }

                _inactivityUnit = value;

                OnPropertyChanged(nameof(InactivityUnit));

                NotifyValues();
            }
        }

        public string TitleAlarm
        {
            get => _titleAlarm;
            set
            {
                if (string.Equals(_titleAlarm, value, StringComparison.Ordinal))
                {
                    return;
                }

                _titleAlarm = value;

                OnPropertyChanged(nameof(TitleAlarm));
            }
        }

        public double CountMax
        {
            get => _countMax;
            set
            {
                if (_countMax == value)
                {
                    return;
                }

                // Besides exact equality, any change of 0.00001 or less is ignored: going from 5
                // to 5.000004 keeps 5 and raises nothing. The rounding in NotifyValues writes
                // through this setter but starts no further recomputation.
                if (Math.Abs(_countMax - value) <= 0.00001)
                {
                    return;
                }

                _countMax = value;

                OnPropertyChanged(nameof(CountMax));
            }
        }

        public double CountMin
        {
            get => _countMin;

            set
            {
                if (_countMin == value)
                {
                    return;
                }

                if (Math.Abs(_countMin - value) <= 0.00001)
                {
                    return;
                }

                _countMin = value;

                OnPropertyChanged(nameof(CountMin));
            }
        }

        public string CountMaxTxt
        {
            get => _countMaxTxt;
            set
            {
                if (string.Equals(_countMaxTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                _countMaxTxt = value;

                OnPropertyChanged(nameof(CountMaxTxt));
            }
        }

        public string CountMinTxt
        {
            get => _countMinTxt;
            set
            {
                if (string.Equals(_countMinTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                _countMinTxt = value;

                OnPropertyChanged(nameof(CountMinTxt));
            }
        }

        public double LimitCountMin
        {
            get => _limitCountMin;
            set
            {
                // Limits use exact comparison only, with no tolerance.
                if (_limitCountMin == value)
                {
                    return;
                }

                _limitCountMin = value;

                OnPropertyChanged(nameof(LimitCountMin));
            }
        }

        public double LimitCountMax
        {
            get => _limitCountMax;
            set
            {
                if (_limitCountMax == value)
                {
                    return;
                }

                _limitCountMax = value;

                OnPropertyChanged(nameof(LimitCountMax));
            }
        }

        public double TimeMax
        {
            get => _timeMax;
            set
            {
                if (_timeMax == value)
                {
                    return;
                }

                // The time thresholds use the same tolerance but, unlike the count thresholds,
                // rerun NotifyValues after a change.
                if (Math.Abs(_timeMax - value) <= 0.00001)
                {
                    return;
                }

                _timeMax = value;

                OnPropertyChanged(nameof(TimeMax));
                NotifyValues();
            }
        }

        public double TimeMin
        {
            get => _timeMin;
            set
            {
                if (_timeMin == value)
                {
                    return;
                }

                if (Math.Abs(_timeMin - value) <= 0.00001)
                {
                    return;
                }

                _timeMin = value;

                OnPropertyChanged(nameof(TimeMin));
                NotifyValues();
            }
        }

        public string TimeMaxTxt
        {
            get => _timeMaxTxt;
            set
            {
                if (string.Equals(_timeMaxTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                _timeMaxTxt = value;

                OnPropertyChanged(nameof(TimeMaxTxt));
            }
        }

        public string TimeMinTxt
        {
            get => _timeMinTxt;
            set
            {
                if (string.Equals(_timeMinTxt, value, StringComparison.Ordinal))
                {
                    return;
                }

                _timeMinTxt = value;

                OnPropertyChanged(nameof(TimeMinTxt));
            }
        }

        public double LimitTimeMin
        {
            get => _limitTimeMin;
            set
            {
                if (_limitTimeMin == value)
                {
                    return;
                }

                _limitTimeMin = value;

                OnPropertyChanged(nameof(LimitTimeMin));
            }
        }

        public double LimitTimeMax
        {
            get => _limitTimeMax;
            set
            {
                if (_limitTimeMax == value)
                {
                    return;
                }

                _limitTimeMax = value;

                OnPropertyChanged(nameof(LimitTimeMax));
            }
        }

        public Visibility CountVisibility
        {
            get => _countVisibility;
            set
            {
                if (_countVisibility == value)
                {
                    return;
                }

                _countVisibility = value;

                OnPropertyChanged(nameof(CountVisibility));
            }
        }

        public Visibility TimeVisibility
        {
            get => _timeVisibility;
            set
            {
                if (_timeVisibility == value)
                {
                    return;
                }

                _timeVisibility = value;

                OnPropertyChanged(nameof(TimeVisibility));
            }
        }

        public Visibility InactVisibility
        {
            get => _InactVisibility;
            set
            {
                if (_InactVisibility == value)
                {
                    return;
                }

                _InactVisibility = value;

                OnPropertyChanged(nameof(InactVisibility));
            }
        }

        public double CountIncrement
        {
            get => _countIncrement;
            set
            {
                // Set from CountResolution in NotifyValues to 1, 0.1, 0.01 or 0.001.
                if (_countIncrement == value)
                {
                    return;
                }

                _countIncrement = value;

                OnPropertyChanged(nameof(CountIncrement));
            }
        }

        public double TimeIncrement
        {
            get => _timeIncrement;
            set
            {
                if (_timeIncrement == value)
                {
                    return;
                }

                _timeIncrement = value;

                OnPropertyChanged(nameof(TimeIncrement));
            }
        }

        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value))
                {
                    return;
                }

                _editor = value;

                OnPropertyChanged(nameof(Editor));
            }
        }

        // AGGIORNO I VALORI DELLA FUNZIONE AL CAMBIARE DEL CONTROL MODE
        public void NotifyValues()
        {
            // Skipped while the constructor is still loading values.
            if (_disableUpdate)
            {
                return;
            }

            // The label is taken from the selector first, so the stored settings and the captions
            // below use the selector's current label.
            CountLabel = LabelUnitSelector.GetLabel();

            // Mode 6 shows only the time section, and modes 7 and 8 show count, time and
            // inactivity. Every other value, including unknown ones, shows count and inactivity
            // and hides time.
            switch (ControlMode)
            {
                case 6:
                    CountVisibility = Visibility.Collapsed;
                    TimeVisibility = Visibility.Visible;
                    InactVisibility = Visibility.Collapsed;
                    break;
                case 7:
                case 8:
                    CountVisibility = Visibility.Visible;
                    TimeVisibility = Visibility.Visible;
                    InactVisibility = Visibility.Visible;
                    break;
                default:
                    CountVisibility = Visibility.Visible;
                    TimeVisibility = Visibility.Collapsed;
                    InactVisibility = Visibility.Visible;
                    break;
            }

            // Unknown resolutions share the ZeroDecimalMax case. Each case sets the step and
            // rounds both count thresholds to that many decimals. At OneDecimalMax, for example, a
            // CountMax of 12.345 becomes 12.3 with step 0.1.
            switch (CountResolution)
            {
                case (int)CounterAlarmEnum.CountResolution.ZeroDecimalMax:
                default:
                    CountIncrement = 1;
                    CountMax = Math.Round(CountMax, 0);
                    CountMin = Math.Round(CountMin, 0);
                    break;
                case (int)CounterAlarmEnum.CountResolution.OneDecimalMax:
                    CountIncrement = 0.1;
                    CountMax = Math.Round(CountMax, 1);
                    CountMin = Math.Round(CountMin, 1);
                    break;
                case (int)CounterAlarmEnum.CountResolution.TwoDecimalMax:
                    CountIncrement = 0.01;
                    CountMax = Math.Round(CountMax, 2);
                    CountMin = Math.Round(CountMin, 2);
                    break;
                case (int)CounterAlarmEnum.CountResolution.ThreeDecimalMax:
                    CountIncrement = 0.001;
                    CountMax = Math.Round(CountMax, 3);
                    CountMin = Math.Round(CountMin, 3);
                    break;
            }

            // Time resolution only sets the step: unlike the count thresholds, TimeMax and TimeMin
            // are not rounded here.
            switch (TimeResolution)
            {
                case (int)CounterAlarmEnum.TimeResolution.ZeroDecimalMax:
                default:
                    TimeIncrement = 1;
                    break;
                case (int)CounterAlarmEnum.TimeResolution.OneDecimalMax:
                    TimeIncrement = 0.1;
                    break;
                case (int)CounterAlarmEnum.TimeResolution.TwoDecimalMax:
                    TimeIncrement = 0.01;
                    break;
                case (int)CounterAlarmEnum.TimeResolution.ThreeDecimalMax:
                    TimeIncrement = 0.001;
                    break;
            }

            // memorizzo i parametri
            FxModel.StoreDynamicSettings(ControlMode, CountLabel, CountResolution, CountMax, CountMin, TimeUnit, TimeResolution, TimeMax, TimeMin, InactivityUnit);

            // aggiorno i limiti min/max e le label dei ritorni
            if (FxModel.GetDynamicSettings() is not DynamicSettingsCounterAlarm dynamicSettings)
            {
                // When the settings are not the counter-alarm kind, the limits, captions,
                // refreshes and signal-list update below are all skipped.
                return;
            }

            // Runs before the editor and page refreshes, so those refreshes happen after the
            // signal properties carry the new unit, resolution and limits.
            UpdateSignalsLimits();

            // Read from the settings after they were stored in this same call, then used in the
            // two time captions.
            TimeLabel = dynamicSettings.TimeLabel;

            // Each caption joins a threshold's localized name with its unit. A name localized as
            // Max with unit s gives Max (s), and with an empty unit it stays Max.
            CountMaxTxt = GetString(FxModel.CountMax.LocalizationKey, CountLabel);
            CountMinTxt = GetString(FxModel.CountMin.LocalizationKey, CountLabel);
            TimeMaxTxt = GetString(FxModel.TimeMax.LocalizationKey, TimeLabel);
            TimeMinTxt = GetString(FxModel.TimeMin.LocalizationKey, TimeLabel);

            // ricarico le viewmodel che contengono elementi modificabili dalla tipologia selezionata
            Editor?.Refresh();

            // Only the command and output link pages are refreshed here; the input and feedback
            // link pages are not, and the calendar is reloaded.
            LinkPageCommands?.Refresh();
            LinkPageOutputs?.Refresh();
            CalendarContent?.Reload();

            // aggiorno la lista dei segnali alla pagina di configurazione adeguati alla modalità di controllo in corso
            UpdateSignalList(ControlMode);
        }

        /// <summary>
        /// Returns an empty string for a null key, the bare localized text when the unit is null or
        /// empty, and otherwise the text followed by the unit in parentheses.
        /// </summary>
        private string GetString(ILocalizationKey? key, string unit)
        {
            string result = string.Empty;

            if (key is null)
            {
                return result;
            }

            result = key.Localize(null);

            if (string.IsNullOrEmpty(unit))
            {
                return result;
            }

            result = string.Concat(result, " (", unit, ")");

            return result;
        }

        /// <summary>
        /// Copies unit, resolution and min/max limits from the dynamic settings onto the count
        /// value, count delta and time signals. It then reloads the global editor panel of each
        /// matching row, so open editors pick up the new bounds.
        /// </summary>
        public void UpdateSignalsLimits()
        {
            // inserisco le label sui segnali value, delta...per leggibilità più efficiente
            if (FxModel?.GetDynamicSettings() is not DynamicSettingsCounterAlarm dynamicSettings)
            {
                return;
            }

            // Count value and count delta receive the same unit, resolution and limits. The
            // resolution int is cast straight to ResolutionEnum, so the settings' numbering has to
            // line up with that enum.
            SignalProperty spCountValue = FxModel.SigCountValue.GetSignalProperty();

            spCountValue.LabelUnit.Value = dynamicSettings.CountUnit;
            spCountValue.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynamicSettings.Resolution;
            spCountValue.ValueMin.Value = dynamicSettings.LimitCountMin;
            spCountValue.ValueMax.Value = dynamicSettings.LimitCountMax;

            SignalProperty spDelta = FxModel.SigCountDelta.GetSignalProperty();

            spDelta.LabelUnit.Value = dynamicSettings.CountUnit;
            spDelta.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynamicSettings.Resolution;
            spDelta.ValueMin.Value = dynamicSettings.LimitCountMin;
            spDelta.ValueMax.Value = dynamicSettings.LimitCountMax;

            SignalProperty spTime = FxModel.SigTime.GetSignalProperty();

            // The time signal takes the time label and time resolution instead of the count ones.
            spTime.LabelUnit.Value = dynamicSettings.TimeLabel;
            spTime.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynamicSettings.TimeResolution;
            spTime.ValueMin.Value = dynamicSettings.LimitTimeMin;
            spTime.ValueMax.Value = dynamicSettings.LimitTimeMax;

            // aggiorno i limiti dello schema globale
            RowBaseSignalViewModel? sigcv = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCountValue.UId && o.RowParentId == FxModel.SigCountValue.UId);
            // Matches the row whose RowId and RowParentId both equal the signal's UId, and reloads
            // its global panel only if that panel exists. Before OnLoadFunctionSignals has run
            // there are no rows, so nothing is reloaded.
            if (sigcv is not null && sigcv.PanelEditorGlobal != null)
            {
                sigcv.PanelEditorGlobal.GetViewModel().Reload();
            }

            sigcv = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCountDelta.UId && o.RowParentId == FxModel.SigCountDelta.UId);
            if (sigcv is not null && sigcv.PanelEditorGlobal != null)
            {
                sigcv.PanelEditorGlobal.GetViewModel().Reload();
            }

            sigcv = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigTime.UId && o.RowParentId == FxModel.SigTime.UId);
            if (sigcv is not null && sigcv.PanelEditorGlobal != null)
            {
                sigcv.PanelEditorGlobal.GetViewModel().Reload();
            }
        }
    }
}
