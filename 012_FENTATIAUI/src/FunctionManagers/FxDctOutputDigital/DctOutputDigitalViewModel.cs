/*
 * Backs the editor for one digital output function: it wraps an FnDctOutputDigital model, copies
 * its settings into bindable properties, and builds six pages, an editor and a local calendar
 * around it. Four pages pair with a link page for input, command, output or feedback signals,
 * while the options and calendar pages stand alone. The constructor loads everything with updates
 * suppressed, then runs UpdateSettings once so the config flags, input visibility and dynamic
 * model settings agree. Later changes to WriteByCommandOnly, DisableSignalFeedback or
 * LabelSelected rerun UpdateSettings, which pushes flags and labels into the model and refreshes
 * the dependent sub-views. OnSaveViewModel writes the bound values back and asks each sub-view to
 * save.
 */
using ResourceLoader.Images;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital
{
    public class DctOutputDigitalViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// Page view models for the six tabs, created once in the constructor after the link pages
        /// they wrap.
        /// </summary>
        FunctionManagerPageViewModel pageOptions;
        FunctionManagerPageViewModel pageInputSignals;
        FunctionManagerPageViewModel pageCommandSignals;
        FunctionManagerPageViewModel pageOutputSignals;
        FunctionManagerPageViewModel pageFeedbackSignals;
        FunctionManagerPageViewModel pageLocalCalendar;

        /// <summary>
        /// Each link page binds one local group of the model (inputs, commands, outputs, feedbacks)
        /// and saves it back on OnSaveViewModel.
        /// </summary>
        LinkPage.LinkPageViewModel linkPageCommands;
        LinkPage.LinkPageViewModel linkPageFeedbacks;
        LinkPage.LinkPageViewModel linkPageInputs;
        LocalCalendar.LocalCalendarViewModel calendarContent;
        LinkPage.LinkPageViewModel linkPageOutputs;
        FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Editor.EditorViewModel editor;

        /// <summary>
        /// Carico il modello base estendendo i metodi
        /// </summary>
        public DctOutputDigitalViewModel(MainView.MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            // A null function means a new one: a fresh model is created and marked as newly
            // created; otherwise the given function is converted to the typed model.
            if (iFun == null)
            {
                this.FxModel = new FnDctOutputDigital();
                this.NewCreated = true;
            }
            else
                this.FxModel = FunHelper.GetAsPredefinedTypedFunction<FnDctOutputDigital>(iFun);
            // FxBaseModel and FxModel refer to the same object, so the base class and this class
            // read and write one model.
            this.FxBaseModel = this.FxModel;
            this.DisableModeList = DctOutputDigitalEnum.GetMapDisableMode();
            // Updates stay off while loading, because LoadSettings sets WriteByCommandOnly and
            // DisableSignalFeedback, whose setters call UpdateSettings while LabelList is still
            // null and the editor and link pages don't exist yet.
            this._disableUpdate = true;
            // Input combination modes: key 0 is Or and key 1 is And; InputMode holds one of these
            // keys.
            InputModeList = new Dictionary<int, string>();
            InputModeList.Add(0, Localization.Keys.Function.DctOutputDigital.Parameters.SignalModeInput.Or.Localize());
            InputModeList.Add(1, Localization.Keys.Function.DctOutputDigital.Parameters.SignalModeInput.And.Localize());
            this.UserNote = this.FxModel.UserNote.Content.Value;
            // LoadSettings sets WriteByCommandOnly before DisableMode, so the stored DisableMode
            // wins over the 1 that setter forces; stored flags with F01 and stored mode 0 end with
            // DisableMode 0.
            this.LoadSettings();

            // Built after LoadSettings so it wraps the model once the bound settings are in place.
            this.Editor = new FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Editor.EditorViewModel(FxModel, null, 0, true);
            // Each link page gets its model group and its own signal filter: inputs accept digital
            // and analog inputs, outputs only DCT digital outputs.
            this.LinkPageInputs = new FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel(this.FxModel.LocalInputs, LocalGroupHelper.GetFilterDigitalAndAnalogInputs(), this, false, true);
            this.LinkPageCommands = new FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel(this.FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);
            this.LinkPageOutputs = new FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel(this.FxModel.LocalOutputs, LocalGroupHelper.GetFilterDctDigitalOutputs(), this, false, true);
            this.LinkPageFeedbacks = new FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel(this.FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);
            this.CalendarContent = new FENTATIA.UI.FunctionManagers.LocalCalendar.LocalCalendarViewModel(this.FxModel.RtcLocal, this.FxModel);

            // Only the four link pages are registered here; the calendar is saved and unbound on
            // its own in OnSaveViewModel and OnDisposePages.
            this.AddToPageLinks(this.LinkPageInputs);
            this.AddToPageLinks(this.LinkPageCommands);
            this.AddToPageLinks(this.LinkPageOutputs);
            this.AddToPageLinks(this.LinkPageFeedbacks);


            // The options and calendar pages take no link page; the four signal pages take the
            // matching one.
            this.PageOptions = new FunctionManagerPageViewModel(new Pages.OptionUc(), this.GroupOptions, this);
            this.PageInputSignals = new FunctionManagerPageViewModel(new Pages.InputUc(), this.GroupInput, LinkPageInputs, this);
            this.PageCommandSignals = new FunctionManagerPageViewModel(new Pages.CommandUc(), this.GroupCommand, LinkPageCommands, this);
            this.PageOutputSignals = new FunctionManagerPageViewModel(new Pages.OutputUc(), this.GroupDctOutputDigital, LinkPageOutputs, this);
            this.PageFeedbackSignals = new FunctionManagerPageViewModel(new Pages.FeedbackUc(), this.GroupFeedback, LinkPageFeedbacks, this);
            this.PageLocalCalendar = new FunctionManagerPageViewModel(new Pages.CalendarUc(), this.GroupCalendar, this);
            this.PageOptions.IsSelected = true;
            // Updates are turned back on only once every sub-view exists; the single
            // UpdateSettings call then computes the flags and input visibility and refreshes
            // command limits, editor and calendar before PostLoad.
            this._disableUpdate = false;
            this.UpdateSettings();
            PostLoad();
        }

        /// <summary>
        /// Set only in the constructor, so every page and sub-view built there shares this one
        /// model.
        /// </summary>
        public FnDctOutputDigital FxModel { get; }
        /// <summary>
        /// Settings are written before the sub-views save; the input link page receives
        /// WriteByCommandOnly, while the other link pages always get false.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            this.FxModel.UserNote.Content.Value = this.UserNote;
            this.FxModel.Icon.Content.Value = this.IconSelected.Key;
            this.SaveSettings();
            this.Editor?.Save();
            this.LinkPageInputs?.Save(this.WriteByCommandOnly);
            this.LinkPageCommands?.Save(false);
            this.LinkPageOutputs?.Save(false);
            this.LinkPageFeedbacks?.Save(false);
            this.CalendarContent?.Save();
        }

        protected override void OnUpdateOptions()
        {
            this.UpdateSettings();
        }

        /// <summary>
        /// All page, link-page and editor properties follow one pattern: an equal value is ignored,
        /// otherwise the field changes and a change notification names the property.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get { return pageOptions; }
            set
            {
                if (object.Equals(pageOptions, value))
                    return;
                pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }
        public FunctionManagerPageViewModel PageInputSignals
        {
            get { return pageInputSignals; }
            set
            {
                if (object.Equals(pageInputSignals, value))
                    return;
                pageInputSignals = value;
                OnPropertyChanged(nameof(PageInputSignals));
            }
        }
        public FunctionManagerPageViewModel PageCommandSignals
        {
            get { return pageCommandSignals; }
            set
            {
                if (object.Equals(pageCommandSignals, value))
                    return;
                pageCommandSignals = value;
                OnPropertyChanged(nameof(PageCommandSignals));
            }
        }
        public FunctionManagerPageViewModel PageOutputSignals
        {
            get { return pageOutputSignals; }
            set
            {
                if (object.Equals(pageOutputSignals, value))
                    return;
                pageOutputSignals = value;
                OnPropertyChanged(nameof(PageOutputSignals));
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get { return pageFeedbackSignals; }
            set
            {
                if (object.Equals(pageFeedbackSignals, value))
                    return;
                pageFeedbackSignals = value;
                OnPropertyChanged(nameof(PageFeedbackSignals));
            }
        }

        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get { return pageLocalCalendar; }
            set
            {
                if (object.Equals(pageLocalCalendar, value))
                    return;
                pageLocalCalendar = value;
                OnPropertyChanged(nameof(PageLocalCalendar));
            }
        }

        public LinkPage.LinkPageViewModel LinkPageCommands
        {
            get { return linkPageCommands; }
            set
            {
                if (object.Equals(linkPageCommands, value))
                    return;
                linkPageCommands = value;
                OnPropertyChanged(nameof(LinkPageCommands));
            }
        }

        public LinkPage.LinkPageViewModel LinkPageFeedbacks
        {
            get { return linkPageFeedbacks; }
            set
            {
                if (object.Equals(linkPageFeedbacks, value))
                    return;
                linkPageFeedbacks = value;
                OnPropertyChanged(nameof(LinkPageFeedbacks));
            }
        }

        public LinkPage.LinkPageViewModel LinkPageInputs
        {
            get { return linkPageInputs; }
            set
            {
                if (object.Equals(linkPageInputs, value))
                    return;
                linkPageInputs = value;
                OnPropertyChanged(nameof(LinkPageInputs));
            }
        }

        public LocalCalendar.LocalCalendarViewModel CalendarContent
        {
            get { return calendarContent; }
            set
            {
                if (object.Equals(calendarContent, value))
                    return;
                calendarContent = value;
                OnPropertyChanged(nameof(CalendarContent));
            }
        }

        public LinkPage.LinkPageViewModel LinkPageOutputs
        {
            get { return linkPageOutputs; }
            set
            {
                if (object.Equals(linkPageOutputs, value))
                    return;
                linkPageOutputs = value;
                OnPropertyChanged(nameof(LinkPageOutputs));
            }
        }

        /// <summary>
        /// Unbinds the four link pages and the calendar; the null-conditional calls skip any that
        /// were never created.
        /// </summary>
        protected override void OnDisposePages()
        {
            this.LinkPageCommands?.Unbind();
            this.LinkPageFeedbacks?.Unbind();
            this.LinkPageInputs?.Unbind();
            this.CalendarContent?.Unbind();
            this.LinkPageOutputs?.Unbind();
        }

        /// <summary>
        /// Offers a single icon; IconSelected becomes the entry whose key equals the model's stored
        /// icon, and if none matches FirstOrDefault yields the default pair with a null key and
        /// image.
        /// </summary>
        protected override void OnLoadIcons()
        {
            this.IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("ModbusOutputDigital0", CustomIconHelper.GetIcon("ModbusOutputDigital0")));
            this.IconSelected = this.IconList.FirstOrDefault(o => o.Key == this.FxModel.Icon.Content.Value);
        }
        /// <summary>
        /// Rebuilds the list from scratch in fixed order (state, value, write error, input error,
        /// custom 1), adding each signal's links right after its row, so repeated calls don't
        /// duplicate rows.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            this.SignalList.Clear();
            this.SignalList.Add(new RowBaseSignalViewModel(this, this.FxModel.SigState));
            this.AddSignalLinks(this.FxModel.SigState);

            this.SignalList.Add(new RowBaseSignalViewModel(this, this.FxModel.SigValue));
            this.AddSignalLinks(this.FxModel.SigValue);

            this.SignalList.Add(new RowBaseSignalViewModel(this, this.FxModel.SigErrorWrite));
            this.AddSignalLinks(this.FxModel.SigErrorWrite);

            this.SignalList.Add(new RowBaseSignalViewModel(this, this.FxModel.SigErrorInput));
            this.AddSignalLinks(this.FxModel.SigErrorInput);

            // The custom row starts from the stored CustomOptions flags and the enum's state list,
            // and OnSaveFunctionSignals reads the chosen flags back from it.
            this.SignalList.Add(new RowBaseSignalViewModel(this, this.FxModel.SigCustom1, this.FxModel.CustomOptions.Content.Value, DctOutputDigitalEnum.GetStateList()));
            this.AddSignalLinks(this.FxModel.SigCustom1);
        }
        protected override void OnSaveFunctionSignals()
        {
            // The row is found by the custom signal's UId; if it is missing, CustomOptions keeps
            // its previous value.
            var sig = this.SignalList.FirstOrDefault(o => o.RowId == this.FxModel.SigCustom1.UId);
            if (sig != null)
                this.FxModel.CustomOptions.Content.Value = sig.GetFlags();
        }

        public FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Editor.EditorViewModel Editor
        {
            get { return editor; }
            set
            {
                if (object.Equals(editor, value))
                    return;
                editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        /// <summary>
        /// Starts Collapsed; the constructor's UpdateSettings then sets it Collapsed when
        /// WriteByCommandOnly is true and Visible when false.
        /// </summary>
        System.Windows.Visibility visivbilityInput = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility VisivbilityInput
        {
            get { return visivbilityInput; }
            set
            {
                if (this.visivbilityInput == value) return;
                this.visivbilityInput = value;
                OnPropertyChanged(nameof(VisivbilityInput));
            }
        }


        /// <summary>
        /// Created by LoadSettings from the model's label items; UpdateSettings and SaveSettings
        /// both iterate it, so it must exist before updates are enabled.
        /// </summary>
        private ObservableCollection<LabelRow> labelList;
        public ObservableCollection<LabelRow> LabelList
        {
            get { return labelList; }
            set
            {
                if (object.Equals(labelList, value))
                    return;
                labelList = value;
                OnPropertyChanged(nameof(LabelList));
            }
        }
        private LabelRow _labelSelected;
        /// <summary>
        /// A new selection reruns UpdateSettings so the model's labels are pushed again.
        /// </summary>
        public LabelRow LabelSelected
        {
            get { return _labelSelected; }
            set
            {
                if (this._labelSelected != value)
                {
                    this._labelSelected = value;
                    this.OnPropertyChanged(nameof(LabelSelected));
                    this.UpdateSettings();
                }
            }
        }



        /// <summary>
        /// The stored flags int is cast to the enum and each boolean is true when its bit is set;
        /// DisableModeTxt is looked up once from the stored mode.
        /// </summary>
        private void LoadSettings()
        {
            var flags = (DctOutputDigitalEnum.ConfigFlagsEnum)this.FxModel.Settings.Flags.Value;
            this.WriteByCommandOnly = flags.HasFlag(DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly);
            this.DisableSignalFeedback = flags.HasFlag(DctOutputDigitalEnum.ConfigFlagsEnum.F02_DisableSignalFeedback);
            this.InputMode = this.FxModel.Settings.InputMode.Value;
            this.DisableMode = this.FxModel.Settings.DisableMode.Value;
            this.DisableModeTxt = this.FxModel.Settings.DisableMode.LocalizationKey.Localize();
            LabelList = new ObservableCollection<LabelRow>();
            foreach (var kvp in this.FxModel.Settings.Labels.Items)
            {
                this.LabelList.Add(new LabelRow(kvp.Key, kvp.Value, this));
            }
            // DefaultOutput is read from the DefaultInput setting and saved back to the same
            // setting.
            this.DefaultForce = FxModel.Settings.DefaultForce.Value;
            this.DefaultOutput = FxModel.Settings.DefaultInput.Value;
        }

        /// <summary>
        /// Writes _configFlags, the value last computed by UpdateSettings, rather than rebuilding
        /// it from the booleans; the label table is cleared and refilled in LabelList order.
        /// </summary>
        private void SaveSettings()
        {
            this.FxModel.Settings.Flags.Value = _configFlags;
            this.FxModel.Settings.InputMode.Value = this.InputMode;
            this.FxModel.Settings.Labels.Items.Clear();
            foreach (var item in this.LabelList)
            {
                this.FxModel.Settings.Labels.Items.Add(item.State, item.Label);
            }
            this.FxModel.Settings.DefaultForce.Value = this.DefaultForce;
            this.FxModel.Settings.DefaultInput.Value = this.DefaultOutput;
            this.FxModel.Settings.DisableMode.Value = this.DisableMode;
        }

        /// <summary>
        /// Set only by UpdateSettings; it holds the flag bits SaveSettings writes to the model.
        /// </summary>
        private int _configFlags;
        private bool _writeByCommandOnly;
        /// <summary>
        /// Turning this on forces DisableMode to 1; turning it off leaves DisableMode as it was,
        /// and both directions rerun UpdateSettings.
        /// </summary>
        public bool WriteByCommandOnly
        {
            get { return _writeByCommandOnly; }
            set
            {
                if (_writeByCommandOnly != value)
                {
                    this._writeByCommandOnly = value;
                    if (_writeByCommandOnly) this.DisableMode = 1;
                    this.OnPropertyChanged(nameof(WriteByCommandOnly));
                    this.UpdateSettings();
                }
            }
        }

        private bool _disableSignalFeedback;
        /// <summary>
        /// A change reruns UpdateSettings, which sets or clears the F02 bit in the flags.
        /// </summary>
        public bool DisableSignalFeedback
        {
            get { return _disableSignalFeedback; }
            set
            {
                if (_disableSignalFeedback != value)
                {
                    this._disableSignalFeedback = value;
                    this.OnPropertyChanged(nameof(DisableSignalFeedback));
                    this.UpdateSettings();
                }
            }
        }

        int inputMode;
        /// <summary>
        /// Unlike the flag properties, this setter doesn't call UpdateSettings, so a new value
        /// reaches the model only in SaveSettings.
        /// </summary>
        public int InputMode
        {
            get { return inputMode; }
            set
            {
                if (inputMode == value)
                    return;
                inputMode = value;
                OnPropertyChanged(nameof(InputMode));
            }
        }

        private string inputModeTxt;
        public string InputModeTxt
        {
            get { return inputModeTxt; }
            set
            {
                if (string.Equals(inputModeTxt, value, System.StringComparison.Ordinal))
                    return;
                inputModeTxt = value;
                OnPropertyChanged(nameof(InputModeTxt));
            }
        }


        /// <summary>
        /// Choices for DisableMode, filled once in the constructor from the enum's mode map.
        /// </summary>
        private IDictionary<int, string> disableModeList;
        public IDictionary<int, string> DisableModeList
        {
            get { return disableModeList; }
            set
            {
                if (object.Equals(disableModeList, value))
                    return;
                disableModeList = value;
                OnPropertyChanged(nameof(DisableModeList));
            }
        }

        int disableMode;
        /// <summary>
        /// Like InputMode, changes reach the model only on save; WriteByCommandOnly may also set it
        /// to 1.
        /// </summary>
        public int DisableMode
        {
            get { return disableMode; }
            set
            {
                if (disableMode == value)
                    return;
                disableMode = value;
                OnPropertyChanged(nameof(DisableMode));
            }
        }

        private string disableModeTxt;
        /// <summary>
        /// Set once in LoadSettings from the stored mode's localization key; this class doesn't
        /// refresh it when DisableMode changes.
        /// </summary>
        public string DisableModeTxt
        {
            get { return disableModeTxt; }
            set
            {
                if (string.Equals(disableModeTxt, value, System.StringComparison.Ordinal))
                    return;
                disableModeTxt = value;
                OnPropertyChanged(nameof(DisableModeTxt));
            }
        }

        int _defaultForce;
        /// <summary>
        /// Plain stored value with no side effects; saved to the DefaultForce setting.
        /// </summary>
        public int DefaultForce
        {
            get { return _defaultForce; }
            set
            {
                if (_defaultForce == value)
                    return;
                _defaultForce = value;
                OnPropertyChanged(nameof(DefaultForce));
            }
        }
        int _defaultOutput;
        public int DefaultOutput
        {
            get { return _defaultOutput; }
            set
            {
                if (_defaultOutput == value)
                    return;
                _defaultOutput = value;
                OnPropertyChanged(nameof(DefaultOutput));
            }
        }

        IDictionary<int, string> _inputModeList;
        /// <summary>
        /// Set once in the constructor with the Or and And entries.
        /// </summary>
        public IDictionary<int, string> InputModeList
        {
            get { return _inputModeList; }
            set
            {
                if (object.Equals(_inputModeList, value))
                    return;
                _inputModeList = value;
                OnPropertyChanged(nameof(InputModeList));
            }
        }

        /// <summary>
        /// True during construction and while UpdateSettings runs; while set, UpdateSettings
        /// returns at once.
        /// </summary>
        bool _disableUpdate = false;
        /// <summary>
        /// Derives the config flags and input visibility from the current booleans, hands flags and
        /// labels to the model, then refreshes the sub-views that depend on them.
        /// </summary>
        public void UpdateSettings()
        {

            // The refreshes below can change properties whose setters call back here; the guard
            // makes such nested calls return at once instead of recursing.
            if (_disableUpdate) return;
            _disableUpdate = true;
            try
            {
            // Each enabled option ORs in its bit: WriteByCommandOnly true and
            // DisableSignalFeedback false give just F01, both true give F01 | F02, both false give
            // 0.
            var flags = 0;
            flags |= this.WriteByCommandOnly ? (int)DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly : 0;
            flags |= this.DisableSignalFeedback ? (int)DctOutputDigitalEnum.ConfigFlagsEnum.F02_DisableSignalFeedback : 0;
            _configFlags = flags;
            if (this.WriteByCommandOnly)
                this.VisivbilityInput = System.Windows.Visibility.Collapsed;
            else
                this.VisivbilityInput = System.Windows.Visibility.Visible;

            // A label table is rebuilt from the rows; two rows with the same State make
            // Dictionary.Add throw ArgumentException, and the finally block still reenables
            // updates.
            IDictionary<int, string> dictLabel = new System.Collections.Generic.Dictionary<int, string>();
            foreach (var row in LabelList)
            {
                dictLabel.Add(row.State, row.Label);
            }
            // The model is updated first, so command limits, editor and calendar reload against
            // the new flags and labels.
            this.FxModel.StoreDynamicSettings(flags, dictLabel);
            this.LinkPageCommands?.ReloadLimits();
            
            this.Editor?.Refresh();
            this.CalendarContent?.Reload();
            }
            finally
            {
                // Always reset, even if anything above throws, so later updates still run.
                _disableUpdate = false;
            }
        }
    }

    /// <summary>
    /// One entry of the label table, pairing a state value with its text; the setters only notify,
    /// so edits reach the model on the next UpdateSettings or SaveSettings.
    /// </summary>
    public class LabelRow : Controls.BaseViewModel
    {
        public LabelRow(int state, string label, DctOutputDigitalViewModel vm)
        {
            this._vm = vm;
            this.State = state;
            this.Label = label;
        }
        DctOutputDigitalViewModel _vm;
        int _state;
        public int State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;
                _state = value;
                this.OnPropertyChanged(nameof(State));
            }
        }

        string _label;
        public string Label
        {
            get { return _label; }
            set
            {
                if (string.Equals(_label, value, System.StringComparison.Ordinal))
                    return;
                _label = value;
                this.OnPropertyChanged(nameof(Label));
            }
        }
    }
}
