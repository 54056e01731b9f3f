using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.LogComponents.LabelUnitSelector;
using FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.Editor;
using FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V
{
    public class AnalogOutput10VViewModel : FunctionManagerBaseViewModel
    {
        #region Pages
        FunctionManagerPageViewModel _pageOptions;
        public FunctionManagerPageViewModel PageOptions
        {
            get { return _pageOptions; }
            set
            {
                if (Equals(_pageOptions, value))
                    return;
                _pageOptions = value; OnPropertyChanged("PageOptions");
            }
        }
        FunctionManagerPageViewModel _pageInputSignals;
        public FunctionManagerPageViewModel PageInputSignals
        {
            get { return _pageInputSignals; }
            set
            {
                if (Equals(_pageInputSignals, value))
                    return;
                _pageInputSignals = value; OnPropertyChanged("PageInputSignals");
            }
        }
        FunctionManagerPageViewModel _pageCommandSignals;
        public FunctionManagerPageViewModel PageCommandSignals
        {
            get { return _pageCommandSignals; }
            set
            {
                if (Equals(_pageCommandSignals, value))
                    return;
                _pageCommandSignals = value; OnPropertyChanged("PageCommandSignals");
            }
        }
        FunctionManagerPageViewModel _pageOutputSignals;
        public FunctionManagerPageViewModel PageOutputSignals
        {
            get { return _pageOutputSignals; }
            set
            {
                if (Equals(_pageOutputSignals, value))
                    return;
                _pageOutputSignals = value; OnPropertyChanged("PageOutputSignals");
            }
        }
        FunctionManagerPageViewModel _pageFeedbackSignals;
        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get { return _pageFeedbackSignals; }
            set
            {
                if (Equals(_pageFeedbackSignals, value))
                    return;
                _pageFeedbackSignals = value; OnPropertyChanged("PageFeedbackSignals");
            }
        }
        FunctionManagerPageViewModel _pageLocalCalendar;
        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get { return _pageLocalCalendar; }
            set
            {
                if (Equals(_pageLocalCalendar, value))
                    return;
                _pageLocalCalendar = value; OnPropertyChanged("PageLocalCalendar");
            }
        }
        #endregion
        #region LinkPages
        LinkPageViewModel _linkPageCommands;
        public LinkPageViewModel LinkPageCommands
        {
            get { return _linkPageCommands; }
            set
            {
                if (Equals(_linkPageCommands, value))
                    return;
                _linkPageCommands = value; OnPropertyChanged("LinkPageCommands");
            }
        }
        LinkPageViewModel _linkPageFeedbacks;
        public LinkPageViewModel LinkPageFeedbacks
        {
            get { return _linkPageFeedbacks; }
            set
            {
                if (Equals(_linkPageFeedbacks, value))
                    return;
                _linkPageFeedbacks = value; OnPropertyChanged("LinkPageFeedbacks");
            }
        }
        LinkPageViewModel _linkPageInputs;
        public LinkPageViewModel LinkPageInputs
        {
            get { return _linkPageInputs; }
            set
            {
                if (Equals(_linkPageInputs, value))
                    return;
                _linkPageInputs = value; OnPropertyChanged("LinkPageInputs");
            }
        }
        LocalCalendarViewModel _calendarContent;
        public LocalCalendarViewModel CalendarContent
        {
            get { return _calendarContent; }
            set
            {
                if (Equals(_calendarContent, value))
                    return;
                _calendarContent = value; OnPropertyChanged("CalendarContent");
            }
        }
        LinkPageViewModel _linkPageOutputs;
        public LinkPageViewModel LinkPageOutputs
        {
            get { return _linkPageOutputs; }
            set
            {
                if (Equals(_linkPageOutputs, value))
                    return;
                _linkPageOutputs = value; OnPropertyChanged("LinkPageOutputs");
            }
        }
        #endregion
        protected override void OnDisposePages()
        {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageInputs?.Unbind();
            CalendarContent?.Unbind();
            LinkPageOutputs?.Unbind();
        }
        #region Models
        public FnAnalogOutput10V FxModel { get; }
        #endregion
        /// <summary>
        /// A null function means a new instance: it builds a fresh model and marks it as newly
        /// created. Otherwise it uses the given function as the typed model.
        /// </summary>
        public AnalogOutput10VViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
            {
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnAnalogOutput10V>(iFun);
            }
            else
            {
                FxModel = new FnAnalogOutput10V();
                NewCreated = true;
            }
            FxBaseModel = FxModel;
            ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();
            DisableModeList = AnalogOutput10VEnum.GetMapDisableMode();
            InputModeList = FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapInputMode();
            // Keeps ResolutionModeChange inert while the settings are loaded and the pages are
            // built. The setters in LoadConfigFlag would otherwise trigger it before
            // LabelUnitSelector, Editor or the link pages exist.
            _disableUpdate = true;
            UserNote = FxModel.UserNote.Content.Value;
            LoadConfigFlag();
            Editor = new EditorViewModel(FxModel, null);
            // Needs LabelUnit already loaded by LoadConfigFlag above.
            LabelUnitSelector = new LabelUnitSelectorContent(LabelUnit, this);
            LinkPageInputs = new LinkPageViewModel(FxModel.LocalInputs, LocalGroupHelper.GetFilterAnalogInput(), this, false);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this, true);
            LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterSmartOutput(), this, false);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true);
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);
            // The four link pages are registered with the base. The calendar is not, and it has
            // its own page and unbind.
            AddToPageLinks(LinkPageInputs);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageInputSignals = new FunctionManagerPageViewModel(new InputUc(), GroupInput, LinkPageInputs, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupAnalogOutput, LinkPageOutputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);
            PageOptions.IsSelected = true;
            // The guard is cleared only once every page exists. The explicit call then derives
            // flags, rounding, captions and limits once from the loaded values.
            _disableUpdate = false;
            ResolutionModeChange();
            PostLoad();
        }

        /// <summary>
        /// The rounded values and _configFlags written here come from the last ResolutionModeChange
        /// run, so what is saved matches what the view shows.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            //Save View Model
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.Settings.Flags.Value = _configFlags;
            FxModel.Settings.LabelUnit.Value = LabelUnit;
            FxModel.Settings.Resolution.Value = Resolution;
            FxModel.Settings.InputMin.Value = InputMin;
            FxModel.Settings.InputMax.Value = InputMax;
            FxModel.Settings.DefaultForce.Value = DefaultForce;
            FxModel.Settings.DefaultInput.Value = DefaultInput;
            FxModel.Settings.InputMode.Value = InputMode;
            FxModel.Settings.DisableMode.Value = DisableMode;
            //Save Pages
            Editor?.Save();
            // The inputs page gets WriteByCommandOnly as a save argument. The other pages save
            // without it.
            LinkPageInputs?.Save(WriteByCommandOnly);
            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();
            CalendarContent?.Save();
        }

        protected override void OnUpdateOptions()
        {
            ResolutionModeChange();
        }

        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("AnalogOutput0", CustomIconHelper.GetIcon("AnalogOutput0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("AnalogOutput1", CustomIconHelper.GetIcon("AnalogOutput1")));
            IconList.Add(new KeyValuePair<string, ImageSource>("AnalogOutput2", CustomIconHelper.GetIcon("AnalogOutput2")));
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigValue));
            AddSignalLinks(FxModel.SigValue);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigErrorWrite));
            AddSignalLinks(FxModel.SigErrorWrite);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigErrorInput));
            AddSignalLinks(FxModel.SigErrorInput);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, AnalogOutput10VEnum.GetStateList()));
            AddSignalLinks(FxModel.SigCustom1);
            UpdateSignalList();
        }

        /// <summary>
        /// Only the custom signal carries per-row flags, so only that row is read back into
        /// CustomOptions.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            var row = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (row != null)
            {
                FxModel.CustomOptions.Content.Value = row.GetFlags();
            }
            UpdateSignalList();
        }

        void UpdateSignalList()
        {
            IList<int> uidList = new List<int>();
            uidList.Add(FxModel.SigState.UId);
            uidList.Add(FxModel.SigValue.UId);
            uidList.Add(FxModel.SigErrorWrite.UId);
            uidList.Add(FxModel.SigCustom1.UId);
            // The input error signal is filtered in only when the function is not in command-only
            // mode.
            if (WriteByCommandOnly == false)
            {
                uidList.Add(FxModel.SigErrorInput.UId);
            }
            UpdateSignalListFilterCriteria(uidList);
        }
        #region EditorViewModel
        EditorViewModel _editor;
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
        #endregion
        #region Content - Log Unit Selector
        LabelUnitSelectorContent _labelUnitSelector;
        public LabelUnitSelectorContent LabelUnitSelector
        {
            get { return _labelUnitSelector; }
            set
            {
                if (Equals(_labelUnitSelector, value))
                    return;
                _labelUnitSelector = value;
                OnPropertyChanged("LabelUnitSelector");
            }
        }
        #endregion
        #region OPTIONS
        Visibility _visivbilityInput = Visibility.Collapsed;
        public Visibility VisivbilityInput
        {
            get { return _visivbilityInput; }
            set
            {
                if (_visivbilityInput == value)
                    return;
                _visivbilityInput = value;
                OnPropertyChanged("VisivbilityInput");
            }
        }
        /// <summary>
        /// Loads the view state from the model. It runs under _disableUpdate, so these setters do
        /// not trigger recalculation.
        /// </summary>
        void LoadConfigFlag()
        {
            AnalogOutput10VEnum.ConfigFlagsEnum configFlags = (AnalogOutput10VEnum.ConfigFlagsEnum)FxModel.Settings.Flags.Value;
            // Setting this to true also sets DisableMode to 1. DisableMode is loaded on the next
            // line, so the stored mode overrides that value.
            WriteByCommandOnly = configFlags.HasFlag(AnalogOutput10VEnum.ConfigFlagsEnum.FlagWriteByCommandsOnly);
            DisableSignalFeedback = configFlags.HasFlag(AnalogOutput10VEnum.ConfigFlagsEnum.FlagIgnoreSignalFeedback);
            DisableMode = FxModel.Settings.DisableMode.Value;
            LabelUnit = FxModel.Settings.LabelUnit.Value;
            Resolution = FxModel.Settings.Resolution.Value;
            InputMin = FxModel.Settings.InputMin.Value;
            InputMax = FxModel.Settings.InputMax.Value;
            DefaultInput = FxModel.Settings.DefaultInput.Value;
            DefaultForce = FxModel.Settings.DefaultForce.Value;
            InputMode = FxModel.Settings.InputMode.Value;
            // These are fixed bounds for the numeric inputs and are not taken from the model.
            LimitMax = 999999999999999.00;
            LimitMin = -1000000000000000.00;
            InputModeTxt = FxModel.Settings.InputMode.LocalizationKey.Localize();
            DisableModeTxt = FxModel.Settings.DisableMode.LocalizationKey.Localize();
        }

        #region Properties
        bool _disableUpdate;
        int _configFlags;
        bool _writeByCommandOnly;
        public bool WriteByCommandOnly
        {
            get => _writeByCommandOnly;
            set
            {
                if (_writeByCommandOnly != value)
                {
                    _writeByCommandOnly = value;
                    // Command-only mode sets DisableMode to 1. Clearing it leaves DisableMode as
                    // it was.
                    if (_writeByCommandOnly)
                    {
                        DisableMode = 1;
                    }
                    OnPropertyChanged("WriteByCommandOnly");
                    ResolutionModeChange();
                    UpdateSignalList();
                }
            }
        }
        bool _disableSignalFeedback;
        public bool DisableSignalFeedback
        {
            get => _disableSignalFeedback;
            set
            {
                if (_disableSignalFeedback != value)
                {
                    _disableSignalFeedback = value;
                    OnPropertyChanged("DisableSignalFeedback");
                    ResolutionModeChange();
                }
            }
        }
        string _labelUnit;
        public string LabelUnit
        {
            get => _labelUnit;
            set
            {
                if (_labelUnit != value)
                {
                    _labelUnit = value;
                    OnPropertyChanged("LabelUnit");
                    ResolutionModeChange();
                }
            }
        }
        IDictionary<int, string> _resolutionList;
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
        int _resolution;
        public int Resolution
        {
            get => _resolution;
            set
            {
                if (_resolution != value)
                {
                    _resolution = value;
                    OnPropertyChanged("Resolution");
                }
            }
        }
        double _inputMax;
        public double InputMax
        {
            get { return _inputMax; }
            set
            {
                if (_inputMax == value)
                    return;
                // If a new value is within 0.00001 of the current one, it is ignored with no
                // change notification.
                if (Math.Abs(_inputMax - value) > 0.00001)
                {
                    _inputMax = value;
                    OnPropertyChanged("InputMax");
                }
            }
        }
        double _inputMin;
        public double InputMin
        {
            get { return _inputMin; }
            set
            {
                if (_inputMin == value)
                    return;
                if (Math.Abs(_inputMin - value) > 0.00001)
                {
                    _inputMin = value;
                    OnPropertyChanged("InputMin");
                }
            }
        }
        private double _limitMin;
        public double LimitMin
        {
            get => _limitMin;
            set
            {
                if (_limitMin == value)
                    return;
                _limitMin = value;
                OnPropertyChanged("LimitMin");
            }
        }
        private double _limitMax;
        public double LimitMax
        {
            get => _limitMax;
            set
            {
                if (_limitMax == value)
                    return;
                _limitMax = value;
                OnPropertyChanged("LimitMax");
            }
        }
        private double _realMin;
        public double RealMin
        {
            get => _realMin;
            set
            {
                if (_realMin == value)
                    return;
                _realMin = value;
                OnPropertyChanged("RealMin");
            }
        }
        private double _realMax;
        public double RealMax
        {
            get => _realMax;
            set
            {
                if (_realMax == value)
                    return;
                _realMax = value;
                OnPropertyChanged("RealMax");
            }
        }
        private double _increment;
        public double Increment
        {
            get => _increment;
            set
            {
                if (_increment == value)
                    return;
                _increment = value;
                OnPropertyChanged("Increment");
            }
        }
        private double _defaultInput;
        public double DefaultInput
        {
            get => _defaultInput;
            set
            {
                if (_defaultInput == value)
                    return;
                _defaultInput = value;
                OnPropertyChanged("DefaultInput");
            }
        }
        private double _defaultForce;
        public double DefaultForce
        {
            get => _defaultForce;
            set
            {
                if (_defaultForce == value)
                    return;
                _defaultForce = value;
                OnPropertyChanged("DefaultForce");
            }
        }
        IDictionary<int, string> _inputModeList;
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
            get => _inputMode;
            set
            {
                if (_inputMode == value)
                    return;
                _inputMode = value;
                OnPropertyChanged("InputMode");
            }
        }
        IDictionary<int, string> _disableModeList;
        public IDictionary<int, string> DisableModeList
        {
            get { return _disableModeList; }
            set
            {
                if (Equals(_disableModeList, value))
                    return;
                _disableModeList = value;
                OnPropertyChanged("DisableModeList");
            }
        }
        private int _disableMode;
        public int DisableMode
        {
            get => _disableMode;
            set
            {
                if (_disableMode == value)
                    return;
                _disableMode = value;
                OnPropertyChanged("DisableMode");
            }
        }
        private string _defaultInputTxt;
        public string DefaultInputTxt
        {
            get => _defaultInputTxt;
            set
            {
                if (String.Equals(_defaultInputTxt, value, StringComparison.Ordinal))
                    return;
                _defaultInputTxt = value;
                OnPropertyChanged("DefaultInputTxt");
            }
        }
        private string _defaultForceTxt;
        public string DefaultForceTxt
        {
            get => _defaultForceTxt;
            set
            {
                if (String.Equals(_defaultForceTxt, value, StringComparison.Ordinal))
                    return;
                _defaultForceTxt = value;
                OnPropertyChanged("DefaultForceTxt");
            }
        }
        private string _inputMaxTxt;
        public string InputMaxTxt
        {
            get => _inputMaxTxt;
            set
            {
                if (String.Equals(_inputMaxTxt, value, StringComparison.Ordinal))
                    return;
                _inputMaxTxt = value;
                OnPropertyChanged("InputMaxTxt");
            }
        }
        private string _inputMinTxt;
        public string InputMinTxt
        {
            get => _inputMinTxt;
            set
            {
                if (String.Equals(_inputMinTxt, value, StringComparison.Ordinal))
                    return;
                _inputMinTxt = value;
                OnPropertyChanged("InputMinTxt");
            }
        }
        private string _disableModeTxt;
        public string DisableModeTxt
        {
            get => _disableModeTxt;
            set
            {
                if (String.Equals(_disableModeTxt, value, StringComparison.Ordinal))
                    return;
                _disableModeTxt = value;
                OnPropertyChanged("DisableModeTxt");
            }
        }
        private string _inputModeTxt;
        public string InputModeTxt
        {
            get => _inputModeTxt;
            set
            {
                if (String.Equals(_inputModeTxt, value, StringComparison.Ordinal))
                    return;
                _inputModeTxt = value;
                OnPropertyChanged("InputModeTxt");
            }
        }
        #endregion
        /// <summary>
        /// Recomputes every value derived from the options: the config flags, the input panel's
        /// visibility, min/max rounded to the resolution, captions with the unit, clamped defaults,
        /// and the value signal's properties. Any option setter may call this, so it is the single
        /// place where these stay consistent.
        /// </summary>
        public void ResolutionModeChange()
        {
            // Re-entry guard. The setters called below (LabelUnit among them) call back into this
            // method, and the constructor sets the flag while it loads values. Without it the
            // method would recurse, or would run before LabelUnitSelector and the link pages
            // exist.
            if (_disableUpdate)
            {
                return;
            }
            // The flag is only reset at the end. If a call below throws, later calls return at
            // once until something clears it.
            _disableUpdate = true;
            int flags = 0;
            // The flag word is rebuilt from the two booleans only, so bits in the stored Flags
            // that these booleans do not cover are dropped on the next save.
            flags |= WriteByCommandOnly ? (int)AnalogOutput10VEnum.ConfigFlagsEnum.FlagWriteByCommandsOnly : 0;
            flags |= DisableSignalFeedback ? (int)AnalogOutput10VEnum.ConfigFlagsEnum.FlagIgnoreSignalFeedback : 0;
            _configFlags = flags;
            VisivbilityInput = WriteByCommandOnly ? Visibility.Collapsed : Visibility.Visible;
            // Pulls the label from the selector and writes it back through the LabelUnit setter.
            // That setter would call this method again, which the guard stops.
            LabelUnit = LabelUnitSelector.GetLabel();
            // Values 1, 2 and 3 give that many decimals. Any other value, 0 included, falls to
            // whole numbers. Example: resolution 2 turns InputMax 12.3456 into 12.35 with a step
            // of 0.01.
            switch (Resolution)
            {
                default:
                    Increment = 1;
                    // Setting these through the properties skips changes of 0.00001 or less, so
                    // rounding that small leaves the stored value as it was.
                    InputMax = Math.Round(InputMax, 0);
                    InputMin = Math.Round(InputMin, 0);
                    break;
                case 1:
                    Increment = 0.1;
                    InputMax = Math.Round(InputMax, 1);
                    InputMin = Math.Round(InputMin, 1);
                    break;
                case 2:
                    Increment = 0.01;
                    InputMax = Math.Round(InputMax, 2);
                    InputMin = Math.Round(InputMin, 2);
                    break;
                case 3:
                    Increment = 0.001;
                    InputMax = Math.Round(InputMax, 3);
                    InputMin = Math.Round(InputMin, 3);
                    break;
            }
            if (!string.IsNullOrEmpty(LabelUnit))
            {
                InputMaxTxt = Keys.Function.AnalogOutput10V.Parameters.InputMax.Localize() + " (" + LabelUnit + ")";
                InputMinTxt = Keys.Function.AnalogOutput10V.Parameters.InputMin.Localize() + " (" + LabelUnit + ")";
                // Reads the field rather than the property. Both hold the label set just above.
                DefaultInputTxt = Keys.Function.AnalogOutput10V.Parameters.DefaultInput.Localize() + " (" + _labelUnit + ")";
                DefaultForceTxt = Keys.Function.AnalogOutput10V.Parameters.DefaultForce.Localize() + " (" + _labelUnit + ")";
            }
            else
            {
                InputMaxTxt = Keys.Function.AnalogOutput10V.Parameters.InputMax.Localize();
                InputMinTxt = Keys.Function.AnalogOutput10V.Parameters.InputMin.Localize();
                DefaultInputTxt = Keys.Function.AnalogOutput10V.Parameters.DefaultInput.Localize();
                DefaultForceTxt = Keys.Function.AnalogOutput10V.Parameters.DefaultForce.Localize();
            }
            // This runs after rounding, so the model gets the same min/max the view shows.
            FxModel.StoreDynamicSettings(LabelUnit, Resolution, InputMin, InputMax);
            // Min and max may be entered the wrong way round. RealMin and RealMax are always the
            // ordered pair. Example: InputMin 10 and InputMax 2 give RealMin 2 and RealMax 10.
            RealMin = InputMin < InputMax ? InputMin : InputMax;
            RealMax = InputMax > InputMin ? InputMax : InputMin;
            //Limit values 
            if (DefaultForce < RealMin)
            {
                DefaultForce = RealMin;
            }
            if (DefaultForce > RealMax)
            {
                DefaultForce = RealMax;
            }
            if (DefaultInput < RealMin)
            {
                DefaultInput = RealMin;
            }
            if (DefaultInput > RealMax)
            {
                DefaultInput = RealMax;
            }
            //SIGNALS CHANGES
            SignalProperty p = FxModel.SigValue.GetSignalProperty();
            p.LabelUnit.Value = LabelUnit;
            // A plain cast. A resolution outside the enum's defined values passes through
            // unchecked.
            p.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Resolution;
            p.ValueMin.Value = InputMin < InputMax ? InputMin : InputMax;
            p.ValueMax.Value = InputMax > InputMin ? InputMax : InputMin;
            // Only the top-level row for SigValue (row and parent ids equal) has its global editor
            // reloaded.
            var currentRow = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigValue.UId && o.RowParentId == FxModel.SigValue.UId);
            if (currentRow != null)
            {
                currentRow.PanelEditorGlobal?.GetViewModel().Reload();
            }
            // The command limits, the editor and the calendar are refreshed last, after the model
            // and signal hold the new range.
            LinkPageCommands?.ReloadLimits();
            Editor?.Refresh();
            CalendarContent?.Reload();
            _disableUpdate = false;
        }
        #endregion
    }
}
