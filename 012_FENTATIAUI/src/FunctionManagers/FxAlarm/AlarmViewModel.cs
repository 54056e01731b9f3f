/*
 * Edits one FnAlarm function for the alarm function-manager window. The constructor either
 * converts an existing function or builds a new one, copies its note, signal type, ISA mode and
 * title into bindable properties, and then builds an editor, four link pages, a local calendar and
 * six pages around that same model. Changing IsaMode re-runs LoadIsaSetting, which pushes the mode
 * into the model and refreshes the editor, the feedback link page and the calendar.
 * OnSaveViewModel writes the properties back, saves each sub-view-model and then calls
 * ConfigureIsa. Because that call comes last, for any ISA mode other than ISA_NONE its auto-reset,
 * auto-siren and feedback lists are set after the feedback link page has saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.UI.FunctionManagers.FxAlarm
{
    /// <summary>
    /// FxModel is fixed at construction, and every page and sub-view-model built in the constructor
    /// is handed that same FnAlarm instance.
    /// </summary>
    public class AlarmViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// When iFun is null, a new FnAlarm is built and flagged as new. The optional typ then
        /// picks its alarm type; without it the type defaults to Generic.
        /// </summary>
        public AlarmViewModel(MainView.MainViewViewModel mvvm,
            Model.Core.Functions.IFunction iFun,
            int? typ = null)
            : base(mvvm)
        {
            // An existing function is converted through FunHelper into the v2 FnAlarm type; only
            // the other branch sets NewCreated.
            if (iFun != null)
            {
                FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedTypedFunction<Model.Core.Functions.v2.FnAlarm>(
                    iFun);
            }
            else
            {
                var type = ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Generic;
                // typ is cast to AlarmType as it stands, so a typ of 2 selects whichever AlarmType
                // value equals 2; leaving typ null keeps Generic.
                if (typ.HasValue) type = (ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType) typ.Value;
                FxModel = new Model.Core.Functions.v2.FnAlarm(null, null, type);

                // NewCreated marks this FnAlarm as one built here rather than loaded from an
                // existing function.
                NewCreated = true;
            }

            // FxBaseModel is given the same FnAlarm instance as FxModel.
            FxBaseModel = FxModel;

            // Both lists map int keys to display text; SignalType and IsaMode hold keys from these
            // maps.
            SignalTypeList = ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetAlarmTypeList();
            IsaModeList = ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetAlarmIsaList();

            // The UI edits these copies; the model only changes when OnSaveViewModel writes them
            // back.
            UserNote = FxModel.UserNote.Content.Value;
            SignalType = FxModel.SignalType.Content.Value;
            // Setting IsaMode to a non-zero value already calls LoadIsaSetting here. At that
            // moment Editor, the link pages and the calendar are still null, so only
            // StoreDynamicSettings takes effect; the explicit LoadIsaSetting call after the pages
            // are built repeats the work once they exist.
            IsaMode = FxModel.Isa.Content.Value;
            TitleAlarm = FxModel.TitleAlarm.Content.Value;

            //Pages initialization
            //Editor
            Editor = new FxAlarm.Editor.EditorViewModel(FxModel, null);

            //Linker
            LinkPageAlarms = new LinkPage.LinkPageViewModel(FxModel.LocalAlarms,
                Model.Core.Functions.LocalGroup.LocalGroupHelper.GetFilterAlarmSignals((ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType) SignalType),
                this);
            // Each link page gets one of the model's local groups plus a signal filter, and this
            // view model as its owner.
            LinkPageCommands = new LinkPage.LinkPageViewModel(FxModel.LocalCommands,
                Model.Core.Functions.LocalGroup.LocalGroupHelper.GetFilterCommandSignals(),
                this);
            LinkPageOutputs = new LinkPage.LinkPageViewModel(FxModel.LocalOutputs,
                Model.Core.Functions.LocalGroup.LocalGroupHelper.GetFilterOutputs(), this);
            // The extra flag is true only when IsaMode equals 0 at construction; afterwards
            // LoadIsaSetting sets the same choice through SetShowLocal by comparing against
            // ISA_NONE.
            LinkPageFeedbacks = new LinkPage.LinkPageViewModel(FxModel.LocalFeedbacks,
                Model.Core.Functions.LocalGroup.LocalGroupHelper.GetFilterFeedbackSignals(),
                this, IsaMode == 0);

            // The calendar gets the RtcLocal part and also the whole FnAlarm.
            CalendarContent = new LocalCalendar.LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            // Only the four link pages are registered here; the calendar is not passed to
            // AddToPageLinks.
            AddToPageLinks(LinkPageAlarms);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);

            // The options and calendar pages use the overload without a link page; the four signal
            // pages are each tied to their link page.
            PageOptions = new FunctionManagerPageViewModel(new FxAlarm.Pages.OptionUc(), GroupOptions, this);
            PageAlarmSignals = new FunctionManagerPageViewModel(new FxAlarm.Pages.InputUc(), GroupAlarm, LinkPageAlarms, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new FxAlarm.Pages.CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new FxAlarm.Pages.OutputUc(), GroupSiren, LinkPageOutputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FxAlarm.Pages.FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new FxAlarm.Pages.CalendarUc(), GroupCalendar, this);

            // The options page is the one shown first.
            PageOptions.IsSelected = true;
            // Now that Editor, LinkPageFeedbacks and CalendarContent exist, this call also applies
            // SetShowLocal and the refresh and reload steps.
            LoadIsaSetting();
            PostLoad();
        }

        /// <summary>
        /// Plain values are written first, then each sub-view-model saves, and ConfigureIsa runs
        /// last so that its ISA-driven settings are the final ones written.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // IconSelected is a KeyValuePair, so if OnLoadIcons found no matching key it is the
            // default pair and this writes a null icon key.
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.Isa.Content.Value = IsaMode;
            FxModel.SignalType.Content.Value = SignalType;
            FxModel.TitleAlarm.Content.Value = TitleAlarm;

            // The null-conditional calls let saving continue if a sub-view-model was never built.
            Editor?.Save();

            LinkPageAlarms?.Save();
            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();

            CalendarContent?.Save();

            ConfigureIsa();
        }

        /// <summary>
        /// Read-only: the FnAlarm cannot be swapped after construction.
        /// </summary>
        public Model.Core.Functions.v2.FnAlarm FxModel { get; }

        #region Pages

        private FunctionManagerPageViewModel _pageOptions;
        /// <summary>
        /// Each page property raises PropertyChanged only when object.Equals reports a different
        /// value, so assigning the same page again does nothing.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                if (object.Equals(_pageOptions, value))
                {
                    return;
                }
                _pageOptions = value;
                OnPropertyChanged("PageOptions");
            }
        }

        private FunctionManagerPageViewModel _pageAlarmSignals;
        public FunctionManagerPageViewModel PageAlarmSignals
        {
            get => _pageAlarmSignals;
            set
            {
                if (object.Equals(_pageAlarmSignals, value))
                {
                    return;
                }
                _pageAlarmSignals = value;
                OnPropertyChanged("PageAlarmSignals");
            }
        }

        private FunctionManagerPageViewModel _pageCommandSignals;
        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _pageCommandSignals;
            set
            {
                if (object.Equals(_pageCommandSignals, value))
                {
                    return;
                }
                _pageCommandSignals = value;
                OnPropertyChanged("PageCommandSignals");
            }
        }

        private FunctionManagerPageViewModel _pageOutputSignals;
        public FunctionManagerPageViewModel PageOutputSignals
        {
            get => _pageOutputSignals;
            set
            {
                if (object.Equals(_pageOutputSignals, value))
                {
                    return;
                }
                _pageOutputSignals = value;
                OnPropertyChanged("PageOutputSignals");
            }
        }

        private FunctionManagerPageViewModel _pageFeedbackSignals;
        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => _pageFeedbackSignals;
            set
            {
                if (object.Equals(_pageFeedbackSignals, value))
                {
                    return;
                }
                _pageFeedbackSignals = value;
                OnPropertyChanged("PageFeedbackSignals");
            }
        }

        private FunctionManagerPageViewModel _pageLocalCalendar;
        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get => _pageLocalCalendar;
            set
            {
                if (object.Equals(_pageLocalCalendar, value))
                {
                    return;
                }
                _pageLocalCalendar = value;
                OnPropertyChanged("PageLocalCalendar");
            }
        }

        #endregion

        #region LocalLink

        private LinkPage.LinkPageViewModel _linkPageCommands;
        /// <summary>
        /// The link-page and calendar properties follow the same rule: PropertyChanged fires only
        /// when the new value differs by object.Equals.
        /// </summary>
        public LinkPage.LinkPageViewModel LinkPageCommands
        {
            get => _linkPageCommands;
            set
            {
                if (object.Equals(_linkPageCommands, value))
                {
                    return;
                }
                _linkPageCommands = value;
                OnPropertyChanged("LinkPageCommands");
            }
        }

        private LinkPage.LinkPageViewModel _linkPageFeedbacks;
        public LinkPage.LinkPageViewModel LinkPageFeedbacks
        {
            get => _linkPageFeedbacks;
            set
            {
                if (object.Equals(_linkPageFeedbacks, value))
                {
                    return;
                }
                _linkPageFeedbacks = value;
                OnPropertyChanged("LinkPageFeedbacks");
            }
        }

        private LinkPage.LinkPageViewModel _linkPageAlarms;
        public LinkPage.LinkPageViewModel LinkPageAlarms
        {
            get => _linkPageAlarms;
            set
            {
                if (object.Equals(_linkPageAlarms, value))
                {
                    return;
                }
                _linkPageAlarms = value;
                OnPropertyChanged("LinkPageAlarms");
            }
        }

        private LocalCalendar.LocalCalendarViewModel _calendarContent;
        public LocalCalendar.LocalCalendarViewModel CalendarContent
        {
            get => _calendarContent;
            set
            {
                if (object.Equals(_calendarContent, value))
                {
                    return;
                }
                _calendarContent = value;
                OnPropertyChanged("CalendarContent");
            }
        }

        private LinkPage.LinkPageViewModel _linkPageOutputs;
        public LinkPage.LinkPageViewModel LinkPageOutputs
        {
            get => _linkPageOutputs;
            set
            {
                if (object.Equals(_linkPageOutputs, value))
                {
                    return;
                }
                _linkPageOutputs = value;
                OnPropertyChanged("LinkPageOutputs");
            }
        }

        /// <summary>
        /// Unbinds every link page and the calendar; the null checks cover pages that were never
        /// created.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageAlarms?.Unbind();

            CalendarContent?.Unbind();
            LinkPageOutputs?.Unbind();
        }

        /// <summary>
        /// Offers three fixed icon keys, each with the image that CustomIconHelper returns for that
        /// key.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("Alarm0",
                ResourceLoader.Images.CustomIconHelper.GetIcon("Alarm0")));
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("AlarmSmoke",
                ResourceLoader.Images.CustomIconHelper.GetIcon("AlarmSmoke")));
            IconList.Add(new KeyValuePair<string, System.Windows.Media.ImageSource>("AlarmWater",
                ResourceLoader.Images.CustomIconHelper.GetIcon("AlarmWater")));

            // Selects the pair whose key matches the model's stored icon; with no match, the
            // default pair has a null key and a null image.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }
        #endregion

        #region Editor and Function Signals and Signals
        /// <summary>
        /// The list is cleared first so repeated loads do not duplicate rows. Rows are added in the
        /// order main, siren, custom 1, custom 2, and each is followed by its signal links.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigSiren));
            AddSignalLinks(FxModel.SigSiren);

            // The two custom rows also receive their stored diagnostic flags and the state-bit
            // map, so their flags can be edited and read back in OnSaveFunctionSignals.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.DiagOptions.Diag1.Value,
                ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom2, FxModel.DiagOptions.Diag2.Value,
                ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom2);
        }

        /// <summary>
        /// Rows are matched by RowId against each custom signal's UId; if a row is missing, that
        /// diagnostic value is left as stored.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            //Save current diagnostic flags for each SigCustomX
            var diag1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (diag1 != null)
            {
                FxModel.DiagOptions.Diag1.Value = diag1.GetFlags();
            }
            
            var diag2 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom2.UId);
            if (diag2 != null)
            {
                FxModel.DiagOptions.Diag2.Value = diag2.GetFlags();
            }
        }

        private Editor.EditorViewModel _editor;
        public Editor.EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (object.Equals(_editor, value))
                {
                    return;
                }
                _editor = value;
                OnPropertyChanged("Editor");
            }
        }
        #endregion

        #region General
        private IDictionary<int, string> signalTypeList;
        /// <summary>
        /// Filled once in the constructor from AlarmEnum; the setter raises PropertyChanged only
        /// for a different dictionary.
        /// </summary>
        public IDictionary<int, string> SignalTypeList
        {
            get => signalTypeList;
            set
            {
                if (object.Equals(signalTypeList, value))
                {
                    return;
                }
                signalTypeList = value;
                OnPropertyChanged("SignalTypeList");
            }
        }

        private int _signalType;

        /// <summary>
        /// The alarm link page's filter is computed once from SignalType in the constructor;
        /// changing SignalType later only updates this value until save.
        /// </summary>
        public int SignalType
        {
            get => _signalType;
            set
            {
                if (_signalType != value)
                {
                    _signalType = value;
                    OnPropertyChanged("SignalType");
                }
            }
        }

        private IDictionary<int, string> isaModeList;
        public IDictionary<int, string> IsaModeList
        {
            get => isaModeList;
            set
            {
                if (object.Equals(isaModeList, value))
                {
                    return;
                }
                isaModeList = value;
                OnPropertyChanged("IsaModeList");
            }
        }

        private int _isaMode;

        /// <summary>
        /// Only a real change raises PropertyChanged and calls LoadIsaSetting, so setting the same
        /// mode again does not refresh anything.
        /// </summary>
        public int IsaMode
        {
            get => _isaMode;
            set
            {
                if (_isaMode != value)
                {
                    _isaMode = value;
                    OnPropertyChanged("IsaMode");
                    LoadIsaSetting();
                }
            }
        }

        private string _titleAlarm;

        public string TitleAlarm
        {
            get => _titleAlarm;
            set
            {
                // Ordinal comparison, where two nulls count as equal and differing case counts as
                // a change.
                if (string.Equals(_titleAlarm, value, StringComparison.Ordinal))
                {
                    return;
                }
                _titleAlarm = value;
                OnPropertyChanged("TitleAlarm");
            }
        }
        #endregion

        /// <summary>
        /// StoreDynamicSettings runs before the refreshes so that the editor, the feedback page and
        /// the calendar read the model's settings for the current mode.
        /// </summary>
        public void LoadIsaSetting()
        {
            FxModel.StoreDynamicSettings(IsaMode);

            var isa = (ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa) IsaMode;

            // Local feedback entries are shown only when the mode is ISA_NONE.
            if (LinkPageFeedbacks != null)
                LinkPageFeedbacks.SetShowLocal(isa == ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_NONE);

            Editor?.Refresh();
            LinkPageFeedbacks?.Refresh();
            CalendarContent?.Reload();
        }

        /// <summary>
        /// Maps the ISA mode onto the model's auto-reset and auto-siren options and onto every
        /// feedback link. ISA_NONE returns at once and leaves all three untouched.
        /// </summary>
        public void ConfigureIsa()
        {
            var isa = (ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa) IsaMode;
            if (isa == ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_NONE) return;

            //Options
            var autoReset = false;
            var autoSiren = false;

            //Local feedbacks
            var fbs = new List<ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem>();

            // ISA_A and ISA_A1 set auto reset, ISA_W5 sets auto siren, and every other mode leaves
            // both false. The A modes fill entries 2 to 4 and the W modes fill entries 2 to 5. For
            // example, ISA_W5 gives auto siren on, auto reset off, entries 2 and 3
            // FB_IMM_DISCRETE, entry 4 FB_NONE and entry 5 FB_IMM_WHEN_NC. An ISA value that
            // matches no case leaves the list empty and both flags false.
            switch (isa)
            {
                case ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_A:
                    autoReset = true;
                    //NC
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            2, (int) ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_WHEN_NC));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            3, (int) ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_WHEN_NC));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                        4, (int) ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    break;
                case ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_A1:
                    autoReset = true;
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            2, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            3, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            4, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    break;
                case ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_W:
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            2, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_WHEN_NC));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            3, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_WHEN_NC));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            4, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            5, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    break;
                case ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_W1:
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            2, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            3, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            4, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            5, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    break;
                case ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmIsa.ISA_W5:
                    autoSiren = true;
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            2, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_DISCRETE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            3, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_DISCRETE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            4, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_NONE));
                    fbs.Add(new ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem(
                            5, (int)ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmFeedback.FB_IMM_WHEN_NC));
                    break;
            }

            //Configure Auto reset
            FxModel.AutoReset.Content.Value = autoReset;
            //Configure Auto siren
            FxModel.AutoSiren.Content.Value = autoSiren;

            //Configure Feedbacks
            foreach (var link in FxModel.LocalFeedbacks.LinksList)
            {
                // Only LinkFeedback links are changed, and they all receive the same list
                // instance.
                if (link is ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkFeedback feedback)
                {
                    feedback.List = fbs;
                }
            }

            // SaveLinks runs after every feedback link has its new list.
            FxModel.LocalFeedbacks.SaveLinks();
        }
    }
}
