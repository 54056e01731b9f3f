/*
 * Edits one FnSwitch function through bindable properties and a set of pages. The constructor
 * takes an existing function or creates a new one, copies its note and titles into view-model
 * properties, and builds an editor, three link pages for command, output and feedback signals, a
 * local calendar, and the five pages that show them. Hooks inherited from
 * FunctionManagerBaseViewModel do the rest: OnLoadIcons fills the icon list and picks the saved
 * icon, OnLoadFunctionSignals builds the signal rows, and OnSaveViewModel and
 * OnSaveFunctionSignals write edited values back into FxModel. OnDisposePages unbinds the link
 * pages and the calendar. Until a save hook runs, edits live only in this view model and its
 * children, not in FxModel.
 */
using System;
using System.Linq;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.UI.FunctionManagers.FxSwitch.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.FunctionManagers.FxSwitch.Pages;
using FENTATIA.UI.MainView;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.FunctionManagers.FxSwitch {
    public class SwitchViewModel : FunctionManagerBaseViewModel {
        #region Members
        /// <summary>
        /// Backing fields for the bindable properties below; the constructor assigns them through
        /// the setters, so each assignment raises PropertyChanged.
        /// </summary>
        private EditorViewModel _editor;
        private string _titleOff;
        private string _titleOn;
        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageCommandSignals;
        private FunctionManagerPageViewModel _pageOutputSignals;
        private FunctionManagerPageViewModel _pageFeedbackSignals;
        private FunctionManagerPageViewModel _pageLocalCalendar;
        private LinkPageViewModel _linkPageCommands;
        private LinkPageViewModel _linkPageFeedbacks;
        private LinkPageViewModel _linkPageOutputs;
        private LocalCalendarViewModel _calendarContent;
        #endregion

        #region Protected Members

        /// <summary>
        /// Adds one entry per switch icon, keyed by the same name that is passed to
        /// CustomIconHelper.GetIcon, so the icon name stored in FxModel.Icon can be matched back to
        /// its image.
        /// </summary>
        protected override void OnLoadIcons() {
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchOnOff", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchOnOff")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchPlug", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchPlug")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchFloorHeating", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchFloorHeating")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchPompaCalore", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchPompaCalore")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchFanCoil", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchFanCoil")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWasher", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWasher")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchDishwasher", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchDishwasher")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchDryer", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchDryer")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchTelevision", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchTelevision")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchFan", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchFan")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchCoffeeMachine", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchCoffeeMachine")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchFridge", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchFridge")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchComputer", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchComputer")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchHeadphones", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchHeadphones")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchStereo", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchStereo")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchVacuumCleaner", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchVacuumCleaner")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchIron", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchIron")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchOutdoor", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchOutdoor")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchIndoor", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchIndoor")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchLandline", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchLandline")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchMobilePhone", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchMobilePhone")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchClosedEntrance", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchClosedEntrance")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchOpenEntrance", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchOpenEntrance")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWatering1", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWatering1")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWatering2", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWatering2")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWatering3", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWatering3")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWatering4", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWatering4")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWatering5", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWatering5")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchWatering6", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchWatering6")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchValve1", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchValve1")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchValve2", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchValve2")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchValve3", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchValve3")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchFireDamper", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchFireDamper")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchDamper", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchDamper")));
            IconList.Add(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.ImageSource>("SwitchExtractor", ResourceLoader.Images.CustomIconHelper.GetIcon("SwitchExtractor")));
            // Picks the entry whose key equals the saved icon name. If none matches,
            // FirstOrDefault returns a default KeyValuePair whose Key and Value are null, and
            // OnSaveViewModel later writes that null key back to FxModel.Icon.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// Rebuilds the signal rows from scratch; clearing first keeps a second call from adding
        /// the same rows twice. Each row is added before AddSignalLinks is called for the same
        /// signal, in the order SigMain, SigState, SigCustom1.
        /// </summary>
        protected override void OnLoadFunctionSignals() {
            SignalList.Clear();
            // SigMain and SigState are passed 0 and null where SigCustom1 receives its stored
            // flags and a state-bit map.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0, null, false));
            AddSignalLinks(FxModel.SigMain);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0, null, false));
            AddSignalLinks(FxModel.SigState);
            // SigCustom1 is the only row seeded with flags: the stored CustomOptions value plus
            // the map from SwitchEnum.GetMapStateBit. OnSaveFunctionSignals finds this row again
            // by its UId and reads the flags back.
            SignalList.Add(new RowBaseSignalViewModel(this, this.FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.SwitchEnum.GetMapStateBit(), false));
            AddSignalLinks(FxModel.SigCustom1);
        }

        /// <summary>
        /// Finds the SigCustom1 row by matching RowId to the signal's UId and copies its flags into
        /// CustomOptions. If no such row exists, for example when SignalList is still empty, the
        /// stored options are left as they were.
        /// </summary>
        protected override void OnSaveFunctionSignals() {
            var sigCustom = SignalList.FirstOrDefault(o => o.RowId == this.FxModel.SigCustom1.UId);
            if (sigCustom != null) FxModel.CustomOptions.Content.Value = sigCustom.GetFlags();
        }
        #endregion

        #region Edit Properties

        /// <summary>
        /// Setter compares with Equals and returns early, so OnPropertyChanged fires only when a
        /// different value is assigned; the page, link page and calendar properties below follow
        /// the same pattern.
        /// </summary>
        public EditorViewModel Editor {
            get {
                return _editor;
            }
            set {
                if (Equals(_editor, value))
                    return;
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        /// <summary>
        /// Ordinal comparison: changing only the case, such as "off" to "Off", still counts as a
        /// change and raises PropertyChanged, while setting null over null does not.
        /// </summary>
        public string TitleOff {
            get {
                return _titleOff;
            }
            set {
                if (string.Equals(_titleOff, value, StringComparison.Ordinal))
                    return;
                _titleOff = value;
                OnPropertyChanged(nameof(TitleOff));
            }
        }

        /// <summary>
        /// Held only in this view model until OnSaveViewModel copies it into FxModel.TitleOn;
        /// editing it does not change the model.
        /// </summary>
        public string TitleOn {
            get {
                return _titleOn;
            }
            set {
                if (string.Equals(_titleOn, value, StringComparison.Ordinal))
                    return;
                _titleOn = value;
                OnPropertyChanged(nameof(TitleOn));
            }
        }

        /// <summary>
        /// Get-only and assigned once in the constructor; every load and save hook in this class
        /// reads or writes this same instance.
        /// </summary>
        public FnSwitch FxModel { get; }
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the whole edit session in a fixed order: model first, then the editor and link
        /// pages that wrap parts of it, then the pages that take those link pages, and PostLoad
        /// last.
        /// </summary>
        public SwitchViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm) {
            // A non-null iFun is converted to FnSwitch by FunHelper.GetAsPredefinedTypedFunction;
            // a null iFun means a new function, built with null arguments and flagged through
            // NewCreated.
            if (iFun != null)
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnSwitch>(iFun);
            else {
                FxModel = new FnSwitch(null, null);
                NewCreated = true;
            }

            // FxBaseModel, inherited from the base class, is pointed at the same FnSwitch
            // instance, so base-class code and this class edit one model.
            FxBaseModel = FxModel;
            // Note and titles are copied out of the model here and copied back only in
            // OnSaveViewModel.
            UserNote = FxModel.UserNote.Content.Value;

            // The editor wraps the same FxModel and is saved together with it in OnSaveViewModel.
            Editor = new EditorViewModel(FxModel, null, 0, true);

            TitleOff = FxModel.TitleOff.Content.Value;
            TitleOn = FxModel.TitleOn.Content.Value;

            // Each link page wraps one of the model's local collections together with a filter
            // from LocalGroupHelper; the command filter is requested with false, the output and
            // feedback filters take no argument.
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);
            LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this, true, true);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);

            // The calendar receives both the RtcLocal collection and the whole function.
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            // Registers the three link pages with the base class. The calendar is not registered
            // here, so this class saves and unbinds it itself.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);


            #region Page List

            // Each page pairs a new user control with a group; the command, output and feedback
            // pages also take their link page, so those must exist before this point, while the
            // options and calendar pages take none.
            PageOptions = new FunctionManagerPageViewModel(new Pages.OptionUc(), GroupOptions, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new Pages.CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new Pages.OutputUc(), GroupOutput, LinkPageOutputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new Pages.FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

            // The options page starts both selected and current, so the manager opens on it.
            PageOptions.IsSelected = true;
            PageCurrent = PageOptions;

            #endregion

            // Runs after FxModel, the editor, link pages, calendar and all pages exist, so
            // whatever it triggers sees a fully built view model.
            PostLoad();
        }

        /// <summary>
        /// Copies note, icon and titles back into FxModel, then saves the editor, the three link
        /// pages and the calendar; the null-conditional calls skip any of these that was never set.
        /// </summary>
        protected override void OnSaveViewModel() {
            FxModel.UserNote.Content.Value = UserNote;
            // IconSelected is a KeyValuePair, a struct, so it is never null here; when no icon
            // matched at load time its Key is null and that null is written to the model.
            FxModel.Icon.Content.Value = IconSelected.Key;

            FxModel.TitleOff.Content.Value = TitleOff;
            FxModel.TitleOn.Content.Value = TitleOn;

            Editor?.Save();

            // All three link pages are saved with the same argument, false.
            LinkPageCommands?.Save(false);
            LinkPageOutputs?.Save(false);
            LinkPageFeedbacks?.Save(false);
            CalendarContent?.Save();
        }

        #endregion

        #region Links Pages

        /// <summary>
        /// Page view models for the five pages; the constructor sets each once, and a later setter
        /// raises PropertyChanged only if a different instance is assigned.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions {
            get {
                return _pageOptions;
            }
            set {
                if (Equals(_pageOptions, value))
                    return;
                _pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals {
            get {
                return _pageCommandSignals;
            }
            set {
                if (Equals(_pageCommandSignals, value))
                    return;
                _pageCommandSignals = value;
                OnPropertyChanged(nameof(PageCommandSignals));
            }
        }

        public FunctionManagerPageViewModel PageOutputSignals {
            get {
                return _pageOutputSignals;
            }
            set {
                if (Equals(_pageOutputSignals, value))
                    return;
                _pageOutputSignals = value;
                OnPropertyChanged(nameof(PageOutputSignals));
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals {
            get {
                return _pageFeedbackSignals;
            }
            set {
                if (Equals(_pageFeedbackSignals, value))
                    return;
                _pageFeedbackSignals = value;
                OnPropertyChanged(nameof(PageFeedbackSignals));
            }
        }

        public FunctionManagerPageViewModel PageLocalCalendar {
            get {
                return _pageLocalCalendar;
            }
            set {
                if (Equals(_pageLocalCalendar, value))
                    return;
                _pageLocalCalendar = value;
                OnPropertyChanged(nameof(PageLocalCalendar));
            }
        }

        #endregion

        #region LinkPages

        /// <summary>
        /// Link pages are created before the pages because the command, output and feedback pages
        /// take them as constructor arguments; they are saved in OnSaveViewModel and unbound in
        /// OnDisposePages.
        /// </summary>
        public LinkPageViewModel LinkPageCommands {
            get {
                return _linkPageCommands;
            }
            set {
                if (Equals(_linkPageCommands, value))
                    return;
                _linkPageCommands = value;
                OnPropertyChanged(nameof(LinkPageCommands));
            }
        }

        public LinkPageViewModel LinkPageFeedbacks {
            get {
                return _linkPageFeedbacks;
            }
            set {
                if (Equals(_linkPageFeedbacks, value))
                    return;
                _linkPageFeedbacks = value;
                OnPropertyChanged(nameof(LinkPageFeedbacks));
            }
        }

        public LinkPageViewModel LinkPageOutputs {
            get {
                return _linkPageOutputs;
            }
            set {
                if (Equals(_linkPageOutputs, value))
                    return;
                _linkPageOutputs = value;
                OnPropertyChanged(nameof(LinkPageOutputs));
            }
        }

        /// <summary>
        /// Unlike the link pages, the calendar is never passed to AddToPageLinks, so
        /// OnSaveViewModel and OnDisposePages handle it explicitly.
        /// </summary>
        public LocalCalendarViewModel CalendarContent {
            get {
                return _calendarContent;
            }
            set {
                if (Equals(_calendarContent, value))
                    return;
                _calendarContent = value;
                OnPropertyChanged(nameof(CalendarContent));
            }
        }

        #endregion

        /// <summary>
        /// Unbinds the three link pages and the calendar; the null checks keep it from throwing
        /// when any of them was never set.
        /// </summary>
        protected override void OnDisposePages() {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageOutputs?.Unbind();
            CalendarContent?.Unbind();
        }
    }
}
