/*
 * Holds the editing state for one multistate output function model. The constructor either loads
 * an existing model or creates a new one, copies its settings into bindable properties, and then
 * builds the editor, three link pages, a calendar view model and five pages. Each settings change
 * goes through UpdateSettings. That method rebuilds the flag word and the state-to-label
 * dictionary, stores them in the model's dynamic settings, resets the value signal's limits from
 * the label states and refreshes the dependent views. Saving copies the note, icon, flags, labels
 * and default force back into the model and then asks each child view model to save. Panel
 * commands add, delete or copy label rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Editor;
using FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate
{
    public class DctOutputMultistateViewModel : FunctionManagerBaseViewModel
    {
        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageCommandSignals;
        private FunctionManagerPageViewModel _pageOutputSignals;
        private FunctionManagerPageViewModel _pageFeedbackSignals;
        private FunctionManagerPageViewModel _pageLocalCalendar;
        private LinkPageViewModel _linkPageCommands;
        private LinkPageViewModel _linkPageFeedbacks;
        private LocalCalendarViewModel _calendarContent;
        private LinkPageViewModel _linkPageOutputs;
        private FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Editor.EditorViewModel _editor;
        private int _defaultForce;
        private ObservableCollection<LabelRow> _labelList;
        private IList<LabelRow> _labelsSelected;
        private LabelRow _labelSelected;
        /// <summary>
        /// Holds the flag word from the last UpdateSettings run. SaveSettings writes this cached
        /// value instead of recomputing it, so it is current only after an update has run.
        /// </summary>
        private int _configFlags;
        private bool _disableSignalFeedback;
        /// <summary>
        /// Guards UpdateSettings against re-entry, including calls made from the setters it
        /// triggers. It also stays true for most of the constructor, so property setters called
        /// during loading do nothing.
        /// </summary>
        private bool _disableUpdate;

        public FnDctOutputMultistate FxModel { get; }

        /// <summary>
        /// When iFun is null, a blank model is created and NewCreated is set. Otherwise the typed
        /// model is taken from iFun.
        /// </summary>
        public DctOutputMultistateViewModel(MainViewViewModel mvvm, IFunction iFun)
            : base(mvvm)
        {
            if (iFun != null)
                FxModel = iFun.GetAsPredefinedTypedFunction<FnDctOutputMultistate>();
            else
            {
                FxModel = new FnDctOutputMultistate();
                NewCreated = true;
            }

            FxBaseModel = FxModel;
            // The guard must be raised before LoadSettings. That method sets DisableSignalFeedback
            // before LabelList exists, and without the guard UpdateSettings would enumerate a null
            // list.
            _disableUpdate = true;

            UserNote = FxModel.UserNote.Content.Value;
            LoadSettings();

            Editor = new FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Editor.EditorViewModel(FxModel);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this);
            LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputMultistateDct(), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);
            // Only the command, output and feedback link pages are registered here; the calendar
            // view model is not.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);

            // The option and calendar pages have no link page. The other three pages are each
            // bound to their own link page.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupAnalogOutput, LinkPageOutputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);
            PageOptions.IsSelected = true;
            _disableUpdate = false;
            // Once the guard is cleared, one update pushes the loaded flags and labels into the
            // model and sets the value limits and _configFlags. Without this call SaveSettings
            // would write 0 flags until some setting changed.
            UpdateSettings();
            PostLoad();
        }

        /// <summary>
        /// The function's own settings are written first, then each child view model saves its
        /// part. Null children are skipped.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;
            SaveSettings();
            Editor?.Save();
            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();
            CalendarContent?.Save();
        }

        protected override void OnUpdateOptions()
        {
            UpdateSettings();
        }

        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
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

        public FunctionManagerPageViewModel PageOutputSignals
        {
            get => _pageOutputSignals;
            set
            {
                if (Equals(_pageOutputSignals, value)) return;
                _pageOutputSignals = value;
                OnPropertyChanged(nameof(PageOutputSignals));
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

        public LinkPageViewModel LinkPageOutputs
        {
            get => _linkPageOutputs;
            set
            {
                if (Equals(_linkPageOutputs, value)) return;
                _linkPageOutputs = value;
                OnPropertyChanged(nameof(LinkPageOutputs));
            }
        }

        /// <summary>
        /// Unbinds the three link pages and the calendar view model. The editor is not unbound
        /// here.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            CalendarContent?.Unbind();
            LinkPageOutputs?.Unbind();
        }

        /// <summary>
        /// Offers a single icon. If the model's stored key does not match it, IconSelected becomes
        /// a default pair with a null Key.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("ModbusOutputMultistate0", CustomIconHelper.GetIcon("ModbusOutputMultistate0")));
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// Builds the signal rows in a fixed order. Only the SigCustom1 row receives the custom
        /// option flags and the state list, and OnSaveFunctionSignals reads that row back.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigValue));
            AddSignalLinks(FxModel.SigValue);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigErrorWrite));
            AddSignalLinks(FxModel.SigErrorWrite);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, DctOutputMultistateEnum.GetStateList()));
            AddSignalLinks(FxModel.SigCustom1);
        }

        /// <summary>
        /// Finds the custom row by SigCustom1's UId and stores its flags. If no row matches,
        /// CustomOptions keeps its old value.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            var filterRow = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (filterRow != null)
            {
                FxModel.CustomOptions.Content.Value = filterRow.GetFlags();
            }
        }

        public FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Editor.EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        /// <summary>
        /// Written to the model only by SaveSettings. Changing it does not run UpdateSettings.
        /// </summary>
        public int DefaultForce
        {
            get { return _defaultForce; }
            set
            {
                if (_defaultForce == value) return;
                _defaultForce = value;
                OnPropertyChanged(nameof(DefaultForce));
            }
        }

        public ObservableCollection<LabelRow> LabelList
        {
            get => _labelList;
            set
            {
                if (Equals(_labelList, value)) return;
                _labelList = value;
                OnPropertyChanged(nameof(LabelList));
            }
        }

        public IList<LabelRow> LabelsSelected
        {
            get => _labelsSelected;
            set
            {
                if (Equals(_labelsSelected, value)) return;
                _labelsSelected = value;
                OnPropertyChanged(nameof(LabelsSelected));
            }
        }

        /// <summary>
        /// Changing the selection reruns UpdateSettings, so the model's dynamic settings pick up
        /// any label edits made so far.
        /// </summary>
        public LabelRow LabelSelected
        {
            get => _labelSelected;
            set
            {
                if (_labelSelected == value) return;
                _labelSelected = value;
                OnPropertyChanged(nameof(LabelSelected));
                UpdateSettings();
            }
        }

        /// <summary>
        /// Add does not run UpdateSettings. Delete reaches it only through LabelSelected, and only
        /// when the selection actually changes.
        /// </summary>
        protected override void OnPanelCommand(string cmd)
        {
            switch (cmd)
            {
                case "Add":
                {
                    // The new state is one above the highest existing state, or 0 for an empty
                    // list. For example, states 0, 1 and 4 give a new row with state 5 and an
                    // empty label; gaps are not filled.
                    var max = 0;
                    if (LabelList.Any())
                    {
                        max = LabelList.Max(o => o.State);
                        max++;
                    }
                    LabelList.Add(new LabelRow(max, "", this));
                    break;
                }
                case "Delete":
                {
                    // A multi-selection takes precedence over the single selection. The list is
                    // copied first so that removing rows cannot change the list being enumerated.
                    if (LabelsSelected != null && LabelsSelected.Any())
                    {
                        foreach (var row in LabelsSelected.ToList())
                            LabelList.Remove(row);
                        LabelSelected = LabelList.FirstOrDefault();
                    }
                    else if (LabelSelected != null)
                    {
                        LabelList.Remove(LabelSelected);
                        LabelSelected = LabelList.FirstOrDefault();
                    }
                    break;
                }
                case "Copy":
                {
                    // Replaces every row with the state labels of the first linked output signal.
                    // Nothing changes when no output is linked or the link has no signal.
                    var sel = LinkPageOutputs.LinkedList.FirstOrDefault();
                    if (sel?.Signal != null)
                    {
                        LabelList.Clear();
                        foreach (var item in sel.Signal.GetSignalProperty().StateLabel.States)
                            LabelList.Add(new LabelRow(item.State, item.Label, this));
                    }
                    break;
                }
            }
        }

        private void LoadSettings()
        {
            // The stored integer is cast to the flag enum and only the F01 bit is read. Labels are
            // loaded in the order the model stores them.
            var flags = (DctOutputMultistateEnum.ConfigFlagsEnum)FxModel.Settings.Flags.Value;
            DisableSignalFeedback = flags.HasFlag(DctOutputMultistateEnum.ConfigFlagsEnum.F01_DisableSignalFeedback);
            LabelList = new ObservableCollection<LabelRow>();
            foreach (var item in FxModel.Settings.Labels.Items)
                LabelList.Add(new LabelRow(item.Key, item.Value, this));
            DefaultForce = FxModel.Settings.DefaultForce.Value;
            LabelsSelected = new List<LabelRow>();
        }

        private void SaveSettings()
        {
            // Uses the flag word cached by the last UpdateSettings run, not the current checkbox
            // value directly.
            var flags = _configFlags;
            FxModel.Settings.Flags.Value = flags;
            // The model's label set is cleared and rebuilt from LabelList, so rows deleted in the
            // UI disappear from the model.
            FxModel.Settings.Labels.Items.Clear();
            foreach (var item in LabelList)
                FxModel.Settings.Labels.Items.Add(item.State, item.Label);
            FxModel.Settings.DefaultForce.Value = DefaultForce;
        }

        public bool DisableSignalFeedback
        {
            get => _disableSignalFeedback;
            set
            {
                if (_disableSignalFeedback == value) return;
                _disableSignalFeedback = value;
                OnPropertyChanged(nameof(DisableSignalFeedback));
                UpdateSettings();
            }
        }

        /// <summary>
        /// Returns at once while the guard is set. That happens during construction and during an
        /// update already in progress, such as when a refresh below touches a setter that calls
        /// back here.
        /// </summary>
        public void UpdateSettings()
        {
            if (_disableUpdate) return;
            _disableUpdate = true;
            try
            {
            // Builds the flag word from the current checkbox; for now only F01 contributes a bit.
            var flags = 0;
            flags |= DisableSignalFeedback ? (int)DctOutputMultistateEnum.ConfigFlagsEnum.F01_DisableSignalFeedback : 0;

            _configFlags = flags;
            var dic = new Dictionary<int, string>();
            // Two rows with the same State make Dictionary.Add throw; the finally block still
            // clears the guard.
            foreach (var item in LabelList)
                dic.Add(item.State, item.Label);

            FxModel.StoreDynamicSettings(flags, dic);

            var sp = FxModel.SigValue.GetSignalProperty();
            // The value signal's range spans the label states. For example, states 0, 2 and 5 give
            // a minimum of 0 and a maximum of 5, and an empty list gives 0 to 1.
            sp.ValueMin.Value = dic.Any() ? dic.Min(o => o.Key) : 0;
            sp.ValueMax.Value = dic.Any() ? dic.Max(o => o.Key) : 1;
            // Only the row whose own id and parent id are both the value signal's UId has its
            // global editor reloaded.
            var refreshRow = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigValue.UId && o.RowParentId == FxModel.SigValue.UId);

            refreshRow?.PanelEditorGlobal?.GetViewModel().Reload();
            LinkPageCommands?.ReloadLimits();
            Editor?.Refresh();
            CalendarContent?.Reload();
            }
            finally
            {
                // Always reset, even if anything above throws, so later updates still run.
                _disableUpdate = false;
            }
        }
    }
}
