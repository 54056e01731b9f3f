/*
 * Wraps one intruder-main function model for editing and writes the user's edits back into it on
 * save. The constructor either converts a given function to the typed model or creates a new one.
 * It then builds an editor, four link pages and a calendar from the model's collections, plus six
 * UI pages, and finishes with PostLoad. The base class calls the override hooks to save, release
 * pages, load icons and load or save signal rows. Each hook works on the same FxModel and on the
 * child view models created here, so the constructor must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor;
using FENTATIA.UI.FunctionManagers.FxIntruderMain.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxIntruderMain
{
    public partial class IntruderMainUc
    {
        /// <summary>
        /// Partial code-behind for the control; InitializeComponent builds the part declared in
        /// markup.
        /// </summary>
        public IntruderMainUc()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Base-class hooks (OnSaveViewModel, OnDisposePages, OnLoadIcons, OnLoadFunctionSignals,
    /// OnSaveFunctionSignals) are overridden here, and the view model is also the owner passed to
    /// every child page.
    /// </summary>
    public class IntruderMainViewModel : FunctionManagerBaseViewModel
    {
        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageZoneSignals;
        private FunctionManagerPageViewModel _pageCommandSignals;
        private FunctionManagerPageViewModel _pageOutputs;
        private FunctionManagerPageViewModel _pageFeedbacks;
        private FunctionManagerPageViewModel _pageLocalCalendar;
        private LinkPageViewModel _linkPageCommands;
        private LinkPageViewModel _linkPageFeedbacks;
        private LocalCalendarViewModel _calendarContent;
        private LinkPageViewModel _linkPageOutputs;
        private LinkPageViewModel _linkPageIntruderZones;

        /// <summary>
        /// Assigned only in the constructor; every child view model and override reads the model
        /// through this property.
        /// </summary>
        public FENTATIA.Model.Core.Functions.v2.FnIntruderMain FxModel { get; }

        public IntruderMainViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            // A supplied function is converted to the typed model; with null a fresh model is
            // created instead and flagged as new.
            if (iFun != null)
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FENTATIA.Model.Core.Functions.v2.FnIntruderMain>(iFun);
            else
            {
                FxModel = new FENTATIA.Model.Core.Functions.v2.FnIntruderMain();
                // Set only on the branch that creates a fresh model, never when an existing
                // function is passed in.
                NewCreated = true;
            }

            // Points the base class at the same instance, so its generic handling and the typed
            // code here work on one model.
            FxBaseModel = FxModel;

            // The note and title are copied into view-model properties; edits stay there until
            // OnSaveViewModel writes them back.
            UserNote = FxModel.UserNote.Content.Value;
            TitleAlarm = FxModel.TitleAlarm.Content.Value;

            // Editor
            Editor = new FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor.EditorViewModel(FxModel);

            // Load / Create links
            LinkPageIntruderZones = new LinkPageViewModel(FxModel.LocalIntruderZones, LocalGroupHelper.GetFilterIntruderZoneSignals(), this, false);
            // Each link page wraps one local collection of the model with a filter from
            // LocalGroupHelper; the intruder-zone page above passes an extra false argument that
            // these three omit.
            LinkPageCommands      = new LinkPageViewModel(FxModel.LocalCommands,      LocalGroupHelper.GetFilterCommandSignals(false), this);
            LinkPageOutputs       = new LinkPageViewModel(FxModel.LocalOutputs,       LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageFeedbacks     = new LinkPageViewModel(FxModel.LocalFeedbacks,     LocalGroupHelper.GetFilterFeedbackSignals(), this);
            // The calendar gets the model's RtcLocal collection and the whole model rather than a
            // filter.
            CalendarContent       = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            // Add to pageLinks collection
            AddToPageLinks(LinkPageIntruderZones);
            // Only the four link pages are registered; the calendar is not added here and is saved
            // and unbound on its own in OnSaveViewModel and OnDisposePages.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);

            // New pages definition
            PageOptions        = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            // Pages built with a link page pair their control with that link page; the options and
            // calendar pages are built without one.
            PageZoneSignals    = new FunctionManagerPageViewModel(new IntruderZoneFxUc(), GroupZoneAlarm, LinkPageIntruderZones, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputs        = new FunctionManagerPageViewModel(new OutputUc(), GroupSiren, LinkPageOutputs, this);
            PageFeedbacks      = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            // The same instance is passed as the last argument of every page, as it is for the
            // link pages.
            PageLocalCalendar  = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

            // Default page selected
            PageOptions.IsSelected = true;

            // End and post load actions
            PostLoad();
        }

        /// <summary>
        /// Writes global options first, then the editor, then the four link pages, then the
        /// calendar; the null-conditional calls skip any child that was never set.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            //Global options
            FxModel.UserNote.Content.Value = UserNote;
            // IconSelected comes from OnLoadIcons; if no icon matched there, this is the key of a
            // default pair, which is null.
            FxModel.Icon.Content.Value     = IconSelected.Key;
            FxModel.TitleAlarm.Content.Value = TitleAlarm;

            // Editor save
            Editor?.Save();

            // Links saving
            LinkPageIntruderZones?.Save(false);
            // Every link page is saved with false, the same argument for all four.
            LinkPageCommands?.Save(false);
            LinkPageOutputs?.Save(false);
            LinkPageFeedbacks?.Save(false);
            // Unlike the link pages, the calendar's Save takes no argument.
            CalendarContent?.Save();
        }

        #region Options

        #region Pages

        /// <summary>
        /// Each page setter returns early when Equals reports the same value, so PropertyChanged
        /// fires only on a real change.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                // Equals(object, object) is true for the same reference or for two nulls, so
                // setting null twice raises nothing.
                if (Equals(_pageOptions, value))
                    return;
                _pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }

        public FunctionManagerPageViewModel PageZoneSignals
        {
            get => _pageZoneSignals;
            set
            {
                if (Equals(_pageZoneSignals, value))
                    return;
                _pageZoneSignals = value;
                OnPropertyChanged(nameof(PageZoneSignals));
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _pageCommandSignals;
            set
            {
                if (Equals(_pageCommandSignals, value))
                    return;
                _pageCommandSignals = value;
                OnPropertyChanged(nameof(PageCommandSignals));
            }
        }

        public FunctionManagerPageViewModel PageOutputs
        {
            get => _pageOutputs;
            set
            {
                if (Equals(_pageOutputs, value))
                    return;
                _pageOutputs = value;
                OnPropertyChanged(nameof(PageOutputs));
            }
        }

        public FunctionManagerPageViewModel PageFeedbacks
        {
            get => _pageFeedbacks;
            set
            {
                if (Equals(_pageFeedbacks, value))
                    return;
                _pageFeedbacks = value;
                OnPropertyChanged(nameof(PageFeedbacks));
            }
        }

        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get => _pageLocalCalendar;
            set
            {
                if (Equals(_pageLocalCalendar, value))
                    return;
                _pageLocalCalendar = value;
                OnPropertyChanged(nameof(PageLocalCalendar));
            }
        }

        #endregion

        #region Managers

        /// <summary>
        /// Link pages and the calendar follow the same set-if-changed pattern as the page
        /// properties.
        /// </summary>
        public LinkPageViewModel LinkPageCommands
        {
            get => _linkPageCommands;
            set
            {
                if (Equals(_linkPageCommands, value))
                    return;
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
                    return;
                _linkPageFeedbacks = value;
                OnPropertyChanged(nameof(LinkPageFeedbacks));
            }
        }

        public LocalCalendarViewModel CalendarContent
        {
            get => _calendarContent;
            set
            {
                if (Equals(_calendarContent, value))
                    return;
                _calendarContent = value;
                OnPropertyChanged(nameof(CalendarContent));
            }
        }

        public LinkPageViewModel LinkPageOutputs
        {
            get => _linkPageOutputs;
            set
            {
                if (Equals(_linkPageOutputs, value))
                    return;
                _linkPageOutputs = value;
                OnPropertyChanged(nameof(LinkPageOutputs));
            }
        }

        public LinkPageViewModel LinkPageIntruderZones
        {
            get => _linkPageIntruderZones;
            set
            {
                if (Equals(_linkPageIntruderZones, value))
                    return;
                _linkPageIntruderZones = value;
                OnPropertyChanged(nameof(LinkPageIntruderZones));
            }
        }

       #endregion

        /// <summary>
        /// Releases the four link pages and the calendar; null-conditional calls make this a no-op
        /// for any child that was never created.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            CalendarContent?.Unbind();
            LinkPageOutputs?.Unbind();
            LinkPageIntruderZones?.Unbind();
        }

        /// <summary>
        /// Offers three fixed icons, each looked up by its own key through CustomIconHelper.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("AlarmIntruder", CustomIconHelper.GetIcon("AlarmIntruder")));
            IconList.Add(new KeyValuePair<string, ImageSource>("AlarmZone", CustomIconHelper.GetIcon("AlarmZone")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Alarm0", CustomIconHelper.GetIcon("Alarm0")));

            // Picks the entry whose key equals the icon stored in the model; with no match
            // FirstOrDefault yields the default pair, whose Key is null and whose image is null.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// Clearing first keeps repeated loads from duplicating rows; each row is added and its
        /// links are added right after, in the fixed order main, siren, then custom 1 to 4.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            // Add base signals
            SignalList.Clear();
            // The two base signals get rows without diagnostic flags, so OnSaveFunctionSignals has
            // nothing to write back for them.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigSiren));
            AddSignalLinks(FxModel.SigSiren);

            // Input signals
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.DiagOptions.Diag1.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom2, FxModel.DiagOptions.Diag2.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom2);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom3, FxModel.DiagOptions.Diag3.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom3);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom4, FxModel.DiagOptions.Diag4.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom4);
        }

        /// <summary>
        /// Each custom row is found by matching RowId to the signal's UId; if a row is missing,
        /// that diagnostic value is left as it was.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            // Input signals save
            RowBaseSignalViewModel rowCustom1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            // A null row means no row with that UId exists in SignalList, for example before
            // OnLoadFunctionSignals has run.
            if (rowCustom1 != null)
                FxModel.DiagOptions.Diag1.Value = rowCustom1.GetFlags();

            RowBaseSignalViewModel rowCustom2 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom2.UId);
            if (rowCustom2 != null)
                FxModel.DiagOptions.Diag2.Value = rowCustom2.GetFlags();

            RowBaseSignalViewModel rowCustom3 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom3.UId);
            if (rowCustom3 != null)
                FxModel.DiagOptions.Diag3.Value = rowCustom3.GetFlags();

            RowBaseSignalViewModel rowCustom4 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom4.UId);
            if (rowCustom4 != null)
                FxModel.DiagOptions.Diag4.Value = rowCustom4.GetFlags();
        }
        #endregion

        #region Editor
        /// <summary>
        /// Set in the constructor from the model and written back in OnSaveViewModel.
        /// </summary>
        private string _titleAlarm;
        public string TitleAlarm
        {
            get => _titleAlarm;
            // An ordinal comparison, so a change of letter case alone still counts as a change and
            // raises PropertyChanged.
            set { if (string.Equals(_titleAlarm, value, StringComparison.Ordinal)) return; _titleAlarm = value; OnPropertyChanged(nameof(TitleAlarm)); }
        }
        /// <summary>
        /// Built in the constructor from FxModel and saved from OnSaveViewModel before the link
        /// pages.
        /// </summary>
        private FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor.EditorViewModel _editor;
        public FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor.EditorViewModel Editor
        {
            get => _editor;
            set { if (Equals(_editor, value)) return; _editor = value; OnPropertyChanged(nameof(Editor)); }
        }
        #endregion

    }
}
