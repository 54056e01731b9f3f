/*
 * Provides the editor view model for a counter function. The constructor takes an existing
 * function, or creates a new one when none is given, and copies its stored values into bindable
 * properties while _disableUpdate is held true. It then builds the editor, label-unit, link,
 * calendar and page view models, and only after that runs ResolutionModeChange, ChangeVisibility
 * and UpdateSignalList. ResolutionModeChange is the central recompute: it rounds the limits to the
 * chosen resolution, rebuilds the limit captions, stores the dynamic settings in the model, pushes
 * them into the signal properties and reloads the views that depend on them. Mode changes drive
 * whether the input area is shown and which signals are filtered. OnSaveViewModel writes every
 * property back to the model and asks each child view model to save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Common;
using static FENTATIA.Localization.Keys.Function.Counter;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FENTATIA.UI.Controls.LogComponents.LabelUnitSelector;
using FENTATIA.UI.FunctionManagers.FxCounter.Editor;
using FENTATIA.UI.FunctionManagers.FxCounter.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using ResourceLoader.Images;

namespace FENTATIA.UI.FunctionManagers.FxCounter
{
    public class CounterViewModel : FunctionManagerBaseViewModel
    {
        #region Properties

        public FnCounter FxModel { get; }

        /// <summary>
        /// While true, ResolutionModeChange returns without doing anything. The constructor keeps
        /// it true until every child view model exists. ResolutionModeChange also sets it while it
        /// runs, so nested calls caused by its own property writes do nothing.
        /// </summary>
        private bool _disableUpdate;
        
        #endregion

        #region Ctor

        public CounterViewModel(MainViewViewModel mvvm, IFunction iFun)
            : base(mvvm)
        {

            #region Read Function

            // A null function means a new counter is being created, so a fresh model is built and
            // flagged through NewCreated.
            if (iFun != null)
            {
                //READ FUNCTION
                FxModel = iFun.GetAsPredefinedTypedFunction<FnCounter>();
            }
            else
            {
                //CREATE NEW FUNCTION
                FxModel = new FnCounter();
                NewCreated = true;
            }

            // Gives the base class the same model instance, so base-class operations and this
            // class's typed access see the same data.
            FxBaseModel = FxModel;

            #endregion

            #region General

            ResolutionList = FENTATIA.Common.Resolution.GetMapResolution();

            #endregion

            #region Tab Options

            // Raised before the model values are copied, so a ResolutionModeChange reached during
            // setup returns early instead of touching child view models that don't exist yet.
            _disableUpdate = true;
            ValueMax = FxModel.LimitMax.Content.Value;
            ValueMin = FxModel.LimitMin.Content.Value;
            LimitMin = FxModel.LimitMin.Content.Min;
            LimitMax = FxModel.LimitMin.Content.Max;
            LabelUnit = FxModel.LabelUnit.Content.Value;
            Resolution = FxModel.Resolution.Content.Value;
            ModeList = CounterEnum.GetMapControlMode();
            // Setting Mode here already triggers ChangeVisibility and UpdateSignalList. Editor is
            // still null at this point, so that first UpdateSignalList reads the roll-over setting
            // from the model.
            Mode = FxModel.Mode.Content.Value;

            #endregion

            #region Tab Editor

            // Once Editor exists, UpdateSignalList takes the roll-over state from the editor
            // instead of the model.
            Editor = new EditorViewModel(FxModel, this, 0, true);
            
            #endregion

            #region Tab Signals

            // Built from the LabelUnit copied above. ResolutionModeChange reads the label back
            // through GetLabel, so this must exist before that method first runs.
            LabelUnitSelector = new LabelUnitSelectorContent(LabelUnit, this);

            #endregion

            #region Tab Notes

            UserNote = FxModel.UserNote.Content.Value;

            #endregion
            
            #region Tab Links

            //INPUTS
            LinkPageInputs = new LinkPageViewModel(
                  FxModel.LocalInputs,
                LocalGroupHelper.GetFilterCounterInputs(), this, true, true);

            //COMMANDS
            LinkPageCommands = new LinkPageViewModel(
                  FxModel.LocalCommands,
                LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);

            //FEEDBACKS
            LinkPageFeedbacks = new LinkPageViewModel(
                FxModel.LocalFeedbacks,
                LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);

            #endregion
            
            #region Tab Calendar

            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);
            
            #endregion

            #region Page Settings

            // Each link page is registered through the base-class AddToPageLinks before the pages
            // that display them are created.
            AddToPageLinks(LinkPageInputs);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageFeedbacks);
            
            // Each page pairs a user control with a group key from the statically imported counter
            // localization keys. The three signal pages also receive their link page view model.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageInputSignals = new FunctionManagerPageViewModel(new InputUc(), GroupInput, LinkPageInputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

            #endregion

            #region Final Actions
            
            PageOptions.IsSelected = true;

            // The flag must be cleared before the next call; otherwise ResolutionModeChange would
            // return at once, and Increment, the limit captions and the stored dynamic settings
            // would never be initialized.
            _disableUpdate = false;

            ResolutionModeChange();

            ChangeVisibility();
            
            // Runs again now that Editor exists, so the roll-over filter follows the editor rather
            // than the stored model value.
            UpdateSignalList();
            
            //POST LOAD EVENTS
            PostLoad();

            #endregion

        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the edited properties into the model's content values first, then lets the
        /// editor, link pages and calendar save their own state, and finally calls the base-class
        /// UpdateOptions.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            
            #region Tab Options

            FxModel.UserNote.Content.Value = UserNote;
            // IconSelected is taken from IconList by key in OnLoadIcons. If no icon matched, it
            // holds the default pair, and its null Key is what gets written.
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.LimitMax.Content.Value = ValueMax;
            FxModel.LimitMin.Content.Value = ValueMin;
            FxModel.LabelUnit.Content.Value = LabelUnit;
            FxModel.Resolution.Content.Value = Resolution;

            FxModel.Mode.Content.Value = Mode;

            #endregion

            #region Tab Editor

            Editor?.Save();

            #endregion
            
            #region Tab Links

            // The input link page receives true in every mode except 2. Mode 2 is the one in which
            // the input signal is kept in the filter and the input area is shown.
            LinkPageInputs?.Save(Mode != 2);
            LinkPageCommands?.Save(false);
            LinkPageFeedbacks?.Save(false);

            #endregion

            #region Tab Calendar

            CalendarContent?.Save();
            
            #endregion


            #region Final Actions

            UpdateOptions();

            #endregion
            
        }

        /// <summary>
        /// Reruns the resolution recompute so that the rounding, captions, dynamic settings and
        /// signal limits follow the current options.
        /// </summary>
        protected override void OnUpdateOptions()
        {
            ResolutionModeChange();
        }

        #region Pages

        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageCommandSignals;
        private FunctionManagerPageViewModel _pageInputSignals;
        private FunctionManagerPageViewModel _pageFeedbackSignals;
        private FunctionManagerPageViewModel _pageLocalCalendar;

        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                // Uses equality of the page view model, so PropertyChanged is raised only when a
                // different instance is assigned. The other page, link, calendar and editor
                // setters below follow the same pattern.
                if (Equals(_pageOptions, value)) return;
                _pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _pageCommandSignals;
            set
            {
                if (Equals(_pageCommandSignals, value)) return;
                _pageCommandSignals = value;
                OnPropertyChanged(nameof(PageCommandSignals));
            }
        }

        public FunctionManagerPageViewModel PageInputSignals
        {
            get => _pageInputSignals;
            set
            {
                if (Equals(_pageInputSignals, value)) return;
                _pageInputSignals = value;
                OnPropertyChanged(nameof(PageInputSignals));
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => _pageFeedbackSignals;
            set
            {
                if (Equals(_pageFeedbackSignals, value)) return;
                _pageFeedbackSignals = value;
                OnPropertyChanged(nameof(PageFeedbackSignals));
            }
        }

        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get => _pageLocalCalendar;
            set
            {
                if (Equals(_pageLocalCalendar, value)) return;
                _pageLocalCalendar = value;
                OnPropertyChanged(nameof(PageLocalCalendar));
            }
        }

        #endregion

        #region Links

        private LinkPageViewModel _linkPageCommands;
        private LinkPageViewModel _linkPageFeedbacks;
        private LinkPageViewModel _linkPageInputs;

        public LinkPageViewModel LinkPageCommands
        {
            get => _linkPageCommands;
            set
            {
                if (Equals(_linkPageCommands, value)) return;
                _linkPageCommands = value;
                OnPropertyChanged(nameof(LinkPageCommands));
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get => _linkPageFeedbacks;
            set
            {
                if (Equals(_linkPageFeedbacks, value)) return;
                _linkPageFeedbacks = value;
                OnPropertyChanged(nameof(LinkPageFeedbacks));
            }
        }

        public LinkPageViewModel LinkPageInputs
        {
            get => _linkPageInputs;
            set
            {
                if (Equals(_linkPageInputs, value)) return;
                _linkPageInputs = value;
                OnPropertyChanged(nameof(LinkPageInputs));
            }
        }

        #endregion
        
        #region Calendar

        private LocalCalendarViewModel _calendarContent;

        public LocalCalendarViewModel CalendarContent
        {
            get => _calendarContent;
            set
            {
                if (Equals(_calendarContent, value)) return;
                _calendarContent = value;
                OnPropertyChanged(nameof(CalendarContent));
            }
        }

        #endregion
        
        #region Final Actions

        /// <summary>
        /// Unbinds the three link pages and the calendar. The null-conditional calls let this run
        /// even if construction never assigned them.
        /// </summary>
        protected override void OnDisposePages()
        {

            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageInputs?.Unbind();
            CalendarContent?.Unbind();
        }

        #region Icons

        /// <summary>
        /// Adds the three counter-specific icons to the base IconList. It then selects the one
        /// whose key matches the icon stored in the model; with no match, it gets the default pair.
        /// </summary>
        protected override void OnLoadIcons()
        {
            //CUSTOM ICONS
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("Counter0", CustomIconHelper.GetIcon("Counter0")));
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("Counter1", CustomIconHelper.GetIcon("Counter1")));
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("Counter2", CustomIconHelper.GetIcon("Counter2")));

            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        #endregion

        #region Signals

        /// <summary>
        /// Rebuilds the signal rows from scratch in a fixed order, each row followed by its link
        /// rows. The Clear call keeps repeated loads from duplicating rows. Only the custom row
        /// gets the stored flag value and the state-bit map. The final UpdateSignalList applies the
        /// current mode and roll-over filter to the new rows.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0));
            AddSignalLinks(FxModel.SigState);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom, FxModel.CustomOptions.Content.Value, CounterEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigAdjustable, 0));
            AddSignalLinks(FxModel.SigAdjustable);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigInput, 0));
            AddSignalLinks(FxModel.SigInput);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigAdjustableRollover, 0));
            AddSignalLinks(FxModel.SigAdjustableRollover);

            UpdateSignalList();
        }

        /// <summary>
        /// Only the custom signal has savable flags. Its row is found by UId, and if it isn't in
        /// the list, the stored flags stay unchanged.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            // Save Custom Signal Flags
            var rowc = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom.UId);
            if (rowc != null)
            {
                FxModel.CustomOptions.Content.Value = rowc.GetFlags();
            }
        }

        /// <summary>
        /// Collects the signal UIds passed to the base filter. Main, state, custom and adjustable
        /// are always included; the input UId only in mode 2; the roll-over UId only when roll-over
        /// is on. For example, mode 0 without roll-over gives four UIds, and mode 2 with roll-over
        /// gives six.
        /// </summary>
        public void UpdateSignalList()
        {
            IList<int> filterCriteria = new List<int>();

            filterCriteria.Add(FxModel.SigMain.UId);
            filterCriteria.Add(FxModel.SigState.UId);
            filterCriteria.Add(FxModel.SigCustom.UId);
            filterCriteria.Add(FxModel.SigAdjustable.UId);

            // Reads the backing field, which the Mode setter has already updated before it calls
            // this method.
            if (_mode == 2)
            {
                filterCriteria.Add(FxModel.SigInput.UId);
            }

            // The model value is the fallback for when Editor is still null, as in the call
            // triggered by the Mode assignment in the constructor.
            bool rollOver = FxModel.RollOver.Content.CurrentValue;
            if (Editor != null)
            {
                rollOver = Editor.RollOver;
            }

            if (rollOver)
            {
                filterCriteria.Add(FxModel.SigAdjustableRollover.UId);
            }

            UpdateSignalListFilterCriteria(filterCriteria);
        }

        #endregion

        #endregion

        #region Editor

        private EditorViewModel _editor;

        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        #endregion

        #region Options

        #region Label Unit

        private LabelUnitSelectorContent _labelUnitSelector;
        private double _limitMin;
        private double _limitMax;

        public LabelUnitSelectorContent LabelUnitSelector
        {
            get => _labelUnitSelector;
            set
            {
                if (Equals(_labelUnitSelector, value)) return;
                _labelUnitSelector = value;
                OnPropertyChanged(nameof(LabelUnitSelector));
            }
        }

        public double LimitMin
        {
            get => _limitMin;
            set
            {
                if (_limitMin == value) return;
                _limitMin = value;
                OnPropertyChanged(nameof(LimitMin));
            }
        }

        public double LimitMax
        {
            get => _limitMax;
            set
            {
                if (_limitMax == value) return;
                _limitMax = value;
                OnPropertyChanged(nameof(LimitMax));
            }
        }

        #region LabelUnit

        private string _labelUnit;

        public string LabelUnit
        {
            get => _labelUnit;
            set
            {
                if (string.Equals(_labelUnit, value, StringComparison.Ordinal)) return;
                _labelUnit = value;
                OnPropertyChanged(nameof(LabelUnit));
            }
        }

        #endregion

        #endregion

        #region Resolution

        private IDictionary<int, string> _resolutionList;
        private int _resolution;
        private double _valueMax;
        private double _valueMin;

        public IDictionary<int, string> ResolutionList
        {
            get => _resolutionList;
            set
            {
                if (Equals(_resolutionList, value)) return;
                _resolutionList = value;
                OnPropertyChanged(nameof(ResolutionList));
            }
        }

        public int Resolution
        {
            get => _resolution;
            set
            {
                if (_resolution == value) return;
                _resolution = value;
                OnPropertyChanged(nameof(Resolution));
            }
        }

        public double ValueMax
        {
            get => _valueMax;
            set
            {
                if (_valueMax == value) return;
                // Changes smaller than 0.00001 are ignored: assigning 10.000001 when the value is
                // 10 keeps 10 and raises nothing. A NaN assignment fails both tests and is also
                // ignored.
                if (Math.Abs(_valueMax - value) > 0.00001)
                {
                    _valueMax = value;
                    OnPropertyChanged(nameof(ValueMax));
                }
            }
        }

        public double ValueMin
        {
            get => _valueMin;
            set
            {
                if (_valueMin == value) return;
                // Same tolerance as ValueMax: a difference of 0.00001 or less leaves the stored
                // minimum and raises no change notification.
                if (Math.Abs(_valueMin - value) > 0.00001)
                {
                    _valueMin = value;
                    OnPropertyChanged(nameof(ValueMin));
                }
            }
        }

        #endregion

        #region Mode

        private IDictionary<int, string> _modeList;
        private int _mode;

        public IDictionary<int, string> ModeList
        {
            get => _modeList;
            set
            {
                if (Equals(_modeList, value)) return;
                _modeList = value;
                OnPropertyChanged(nameof(ModeList));
            }
        }

        public int Mode
        {
            get => _mode;
            set
            {
                // Every real change re-evaluates input visibility and the signal filter, including
                // the first assignment in the constructor.
                if (_mode == value) return;
                _mode = value;
                OnPropertyChanged(nameof(Mode));
                ChangeVisibility();
                UpdateSignalList();
            }
        }

        #endregion

        #region Labels Strings

        private string _limitMaxTxt;
        private string _limitMinTxt;

        public string LimitMaxTxt
        {
            get => _limitMaxTxt;
            set
            {
                if (string.Equals(_limitMaxTxt, value, StringComparison.Ordinal)) return;
                _limitMaxTxt = value;
                OnPropertyChanged(nameof(LimitMaxTxt));
            }
        }

        public string LimitMinTxt
        {
            get => _limitMinTxt;
            set
            {
                if (string.Equals(_limitMinTxt, value, StringComparison.Ordinal)) return;
                _limitMinTxt = value;
                OnPropertyChanged(nameof(LimitMinTxt));
            }
        }

        #endregion
        
        #region Increment

        private double _increment;

        /// <summary>
        /// Step size set by ResolutionModeChange to match the number of decimals of the current
        /// resolution.
        /// </summary>
        public double Increment
        {
            get => _increment;
            set
            {
                if (_increment == value) return;
                _increment = value;
                OnPropertyChanged(nameof(Increment));
            }
        }
        
        #endregion

        #region Visibility

        private Visibility _inputVisibility;

        public Visibility InputVisibility
        {
            get => _inputVisibility;
            set
            {
                if (_inputVisibility == value) return;
                _inputVisibility = value;
                OnPropertyChanged(nameof(InputVisibility));
            }
        }

        #endregion

        #endregion

        #region Data Update Methods

        public void ResolutionModeChange()
        {
            // Returns when called during construction or from inside its own run.
            if (_disableUpdate) return;

            _disableUpdate = true;

            // The label is refreshed first because the caption texts and the stored dynamic
            // settings below both use it.
            LabelUnit = LabelUnitSelector.GetLabel();

            // Resolutions 1 to 3 keep that many decimals. Any other value, 0 included, rounds to
            // whole numbers with an increment of 1. For example, Resolution 2 with ValueMax
            // 12.3456 gives 12.35 and an increment of 0.01. Math.Round without a mode rounds
            // midpoints to even, so 2.5 becomes 2 under the default case.
            switch (Resolution)
            {
                default:
                    Increment = 1;
                    ValueMax = Math.Round(ValueMax);
                    ValueMin = Math.Round(ValueMin);
                    break;
                case 1:
                    Increment = 0.1;
                    ValueMax = Math.Round(ValueMax, 1);
                    ValueMin = Math.Round(ValueMin, 1);
                    break;
                case 2:
                    Increment = 0.01;
                    ValueMax = Math.Round(ValueMax, 2);
                    ValueMin = Math.Round(ValueMin, 2);
                    break;
                case 3:
                    Increment = 0.001;
                    ValueMax = Math.Round(ValueMax, 3);
                    ValueMin = Math.Round(ValueMin, 3);
                    break;
            }

            // A non-empty unit is appended in parentheses; with unit kg, the maximum caption
            // becomes the localized limit-max text followed by (kg).
            if (!string.IsNullOrEmpty(LabelUnit))
            {
                LimitMaxTxt = $"{Parameters.LimitMax.Localize()} ({LabelUnit})";
                LimitMinTxt = $"{Parameters.LimitMin.Localize()} ({LabelUnit})";
            }
            else
            {
                LimitMaxTxt = Parameters.LimitMax.Localize();
                LimitMinTxt = Parameters.LimitMin.Localize();
            }

            // Must come before UpdateSignalsLimits, which reads these values back through
            // GetDynamicSettings.
            FxModel.StoreDynamicSettings(LabelUnit, Resolution, ValueMin, ValueMax);

            UpdateSignalsLimits();
            
            // Lets the command link page and the calendar pick up the new limits and resolution.
            LinkPageCommands?.ReloadLimits();
            CalendarContent?.Reload();

            _disableUpdate = false;
        }

        /// <summary>
        /// Reads the stored dynamic settings back from the model and returns unchanged if they
        /// aren't DynamicSettingsCounter. The main and adjustable signals get unit, resolution,
        /// minimum and maximum; the input signal gets only unit and resolution. Afterwards the
        /// editor panels of the three matching rows are reloaded so they show the new values.
        /// </summary>
        public void UpdateSignalsLimits()
        {
            var dynSet = FxModel.GetDynamicSettings() as DynamicSettingsCounter;
            if (dynSet == null) return;

            //MAIN SIGNAL
            SignalProperty spMain = FxModel.SigMain.GetSignalProperty();
            spMain.LabelUnit.Value = dynSet.LabelUnit;
            // The integer resolution is cast straight to ResolutionEnum with no range check.
            spMain.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynSet.Resolution;
            spMain.ValueMin.Value = dynSet.LimitMin;
            spMain.ValueMax.Value = dynSet.LimitMax;

            //ADJUSTABLE SIGNAL
            SignalProperty spAdjustable = FxModel.SigAdjustable.GetSignalProperty();
            spAdjustable.LabelUnit.Value = dynSet.LabelUnit;
            spAdjustable.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynSet.Resolution;
            spAdjustable.ValueMin.Value = dynSet.LimitMin;
            spAdjustable.ValueMax.Value = dynSet.LimitMax;

            //ADJUSTABLE INPUT
            SignalProperty spInput = FxModel.SigInput.GetSignalProperty();
            spInput.LabelUnit.Value = dynSet.LabelUnit;
            spInput.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)dynSet.Resolution;

            //Main Signal
            var row1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigMain.UId && o.RowParentId == FxModel.SigMain.UId);
            if (row1 != null && row1.PanelEditorGlobal != null)
            {
                row1.PanelEditorGlobal.GetViewModel().Reload();
            }

            //Adjustable Signal
            var row2 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigAdjustable.UId && o.RowParentId == FxModel.SigAdjustable.UId);
            if (row2 != null && row2.PanelEditorGlobal != null)
            {
                row2.PanelEditorGlobal.GetViewModel().Reload();
            }

            //Adjustable Input
            var row3 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigInput.UId && o.RowParentId == FxModel.SigInput.UId);
            if (row3 != null && row3.PanelEditorGlobal != null)
            {
                row3.PanelEditorGlobal.GetViewModel().Reload();
            }
        }

        public void ChangeVisibility()
        {

            // Modes 0 and 1 hide the input area. Any other value, including 2 and values outside
            // the mode list, shows it.
            switch (_mode)
            {
                case 0:
                case 1:
                    InputVisibility = Visibility.Collapsed;
                    break;
                default:
                    InputVisibility = Visibility.Visible;
                    break;
            }
        }

        #endregion

        #endregion
    }
}
