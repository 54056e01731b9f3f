/*
 * Backs the smart-calendar function manager. The constructor either wraps the given function as an
 * FnSmartCalendar or creates a new one and flags it NewCreated. It then builds a general editor, a
 * calendar editor, link pages for commands and feedbacks, and three pages, and calls PostLoad once
 * all of them exist. The override hooks fill the icon and signal lists from the model and write
 * the custom signal flags back. OnSaveViewModel copies the note and chosen icon into FxModel and
 * tells each editor and link page to save. OnDisposePages unbinds both link pages and releases the
 * calendar editor.
 */
using System.Linq;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.Editor;


namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using Model.Core.Functions;
    using Model.Core.Functions.LocalGroup;
    using LinkPage;
    using MainView;
    using Model.Core.Functions.v2;
    using ResourceLoader.Images;
    using CalendarEditor;
    using ObjectModel.OptionModels.Functions.FnSmartCalendar;

    public class SmartCalendarViewModel : FunctionManagerBaseViewModel
    {
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("SmartCalendar0", CustomIconHelper.GetIcon("SmartCalendar0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("SmartCalendar1", CustomIconHelper.GetIcon("SmartCalendar1")));
            // Picks the list entry whose key equals the icon name stored in the model. If the
            // stored name matches neither key, FirstOrDefault returns the default entry, whose Key
            // is null, and OnSaveViewModel later writes that key back.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }
        protected override void OnLoadFunctionSignals()
        {
            // Clearing first keeps a repeated load from adding the three rows a second time.
            SignalList.Clear();

            // Each row is paired with an AddSignalLinks call for the same signal, and the order of
            // the calls sets the row order: main, state, then custom.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain)); AddSignalLinks(FxModel.SigMain);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState)); AddSignalLinks(FxModel.SigState);
            // Only the custom row gets the stored flag value and the state list from
            // SmartCalendarEnum. OnSaveFunctionSignals reads these flags back from this row
            // through GetFlags.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value
                , SmartCalendarEnum.GetStateList())); AddSignalLinks(FxModel.SigCustom1);
        }

        protected override void OnSaveFunctionSignals()
        {
            // Finds the custom row by matching RowId against the signal's UId. When no row
            // matches, CustomOptions keeps its previous value.
            var vm = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (vm != null)
            {
                FxModel.CustomOptions.Content.Value = vm.GetFlags();
            }
        }

        // ------------------------------------------------------------
        // Editors
        // ------------------------------------------------------------

        private EditorViewModel _editor;
        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                // Every settable property in this class uses this pattern. If the new value equals
                // the current one, the setter returns early, so no change notification is raised
                // and bound views are not refreshed needlessly.
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged();
            }
        }

        private CalendarEditorViewModel _calendarEditor;
        public CalendarEditorViewModel CalendarEditor
        {
            get => _calendarEditor;
            set
            {
                if (Equals(_calendarEditor, value)) return;
                _calendarEditor = value;
                OnPropertyChanged();
            }
        }

        public FnSmartCalendar FxModel { get; }
        /// <summary>
        /// A null iFun means a new function is being created rather than an existing one edited.
        /// </summary>
        public SmartCalendarViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
            {
                FxModel = iFun.GetAsPredefinedTypedFunction<FnSmartCalendar>();
            }
            else
            {
                FxModel = new FnSmartCalendar();
                NewCreated = true;
            }

            // FxBaseModel points at the same instance as FxModel, so base-class code and this
            // class edit one model.
            FxBaseModel = FxModel;
            UserNote = FxModel.UserNote.Content.Value;
            Editor = new EditorViewModel(FxModel, null, 0, functionManagerMode: true);

            CalendarEditor = new CalendarEditorViewModel(FxModel);



            // --------------------
            // Link Pages 
            // --------------------
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);
            // Both link pages are registered only after both are built, before the pages that show
            // them are created.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageFeedbacks);

            // --------------------
            // Pages initialization 
            // --------------------

            PageOptions = new FunctionManagerPageViewModel(new Pages.OptionUc(), GroupOptions, this);
            // The command and feedback pages receive their link page; the options page gets only
            // the option group.
            PageCommandSignals = new FunctionManagerPageViewModel(new Pages.CommandUc(), GroupCommand, LinkPageCommands, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new Pages.FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            // The options page is the one shown first. PostLoad runs last, after every page and
            // editor exists.
            PageOptions.IsSelected = true;
            PostLoad();
        }

        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // Stores the key of the selected icon, which is null when no icon entry matched at
            // load.
            FxModel.Icon.Content.Value = IconSelected.Key;
            // The null-conditional calls skip any editor or link page that was never created.
            Editor?.Save();
            CalendarEditor?.Save();
            LinkPageCommands?.Save();
            LinkPageFeedbacks?.Save();
        }

        private FunctionManagerPageViewModel _pageOptions;
        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                if (Equals(_pageOptions, value)) return;
                _pageOptions = value;
                OnPropertyChanged();
            }
        }

        private FunctionManagerPageViewModel _pageCommandSignals;
        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _pageCommandSignals;
            set
            {
                if (Equals(_pageCommandSignals, value)) return;
                _pageCommandSignals = value;
                OnPropertyChanged();
            }
        }

        private FunctionManagerPageViewModel _pageFeedbackSignals;
        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => _pageFeedbackSignals;
            set
            {
                if (Equals(_pageFeedbackSignals, value)) return;
                _pageFeedbackSignals = value;
                OnPropertyChanged();
            }
        }

        // ------------------------------------------------------------
        // Link pages Editors
        // ------------------------------------------------------------

        private LinkPageViewModel _linkPageCommands;
        public LinkPageViewModel LinkPageCommands
        {
            get => _linkPageCommands;
            set
            {
                if (Equals(_linkPageCommands, value)) return;
                _linkPageCommands = value;
                OnPropertyChanged();
            }
        }

        private LinkPageViewModel _linkPageFeedbacks;
        public LinkPageViewModel LinkPageFeedbacks
        {
            get => _linkPageFeedbacks;
            set
            {
                if (Equals(_linkPageFeedbacks, value)) return;
                _linkPageFeedbacks = value;
                OnPropertyChanged();
            }
        }

        protected override void OnDisposePages()
        {
            // The link pages are unbound and the calendar editor released here, as the counterpart
            // to their creation in the constructor.
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            CalendarEditor?.Release();
        }
    }
}
