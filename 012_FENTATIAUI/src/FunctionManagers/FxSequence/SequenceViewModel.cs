/*
 * Provides the function-manager view model for a sequence function. The constructor either wraps
 * an existing function as an FnSequence or creates a blank one and marks it NewCreated. It then
 * builds the option editor, the step editor, the command and feedback link pages and the local
 * calendar, all bound to that same FxModel. Those child view models back the four pages. The base
 * class calls the override hooks: signal rows are built from the model and the custom-signal flags
 * are written back, the UI state is pushed into the model on save, and the children are released
 * or unbound on dispose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.UI.FunctionManagers.FxSequence.Editor;
using FENTATIA.UI.FunctionManagers.FxSequence.Pages;
using FENTATIA.UI.FunctionManagers.FxSequence.StepEditor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxSequence
{
    public class SequenceViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// Backing fields for the bindable properties below; each setter ignores an equal value and
        /// raises PropertyChanged only when the value really changes.
        /// </summary>
        private StepEditorViewModel _StepEditor;
        private EditorViewModel _Editor;
        private FunctionManagerPageViewModel _PageOptions;
        private FunctionManagerPageViewModel _PageCommandSignals;
        private FunctionManagerPageViewModel _PageFeedbackSignals;
        private FunctionManagerPageViewModel _PageLocalCalendar;
        private LinkPageViewModel _LinkPageCommands;
        private LinkPageViewModel _LinkPageFeedbacks;
        private LocalCalendarViewModel _CalendarContent;

        #region override methods

        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("Sequence0", ResourceLoader.Images.CustomIconHelper.GetIcon("Sequence0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Sequence1", ResourceLoader.Images.CustomIconHelper.GetIcon("Sequence1")));

            // The stored icon name is matched against the two keys added above; if it matches
            // neither, FirstOrDefault yields the default pair, whose Key is null, and that Key is
            // what OnSaveViewModel writes back.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        protected override void OnLoadFunctionSignals()
        {
            // Clearing first means a repeated load rebuilds the four rows instead of appending
            // duplicates.
            SignalList.Clear();

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);

            // Only the custom signal row also receives the stored option flags and the state list
            // from SequenceEnum, so the row can show per-state choices; OnSaveFunctionSignals
            // reads them back with GetFlags.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, SequenceEnum.GetStateList()));
            AddSignalLinks(FxModel.SigCustom1);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigStep));
            AddSignalLinks(FxModel.SigStep);
        }

        protected override void OnSaveFunctionSignals()
        {
            // The custom row is found by the custom signal's UId; if no such row exists, the
            // stored flags are left unchanged.
            var sig = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (sig != null)
                FxModel.CustomOptions.Content.Value = sig.GetFlags();
        }

        #endregion

        #region Public Properties

        public StepEditorViewModel StepEditor
        {
            get => _StepEditor;
            set
            {
                if (Equals(_StepEditor, value)) return;
                _StepEditor = value;
                OnPropertyChanged("StepEditor");
            }
        }

        public EditorViewModel Editor
        {
            get => _Editor;
            set
            {
                if (Equals(_Editor, value)) return;
                _Editor = value;
                OnPropertyChanged("Editor");
            }
        }

        public FnSequence FxModel { get; }

        #endregion

        /// <summary>
        /// A null iFun means a new function is being created; otherwise the given function is
        /// converted to the typed FnSequence model.
        /// </summary>
        public SequenceViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnSequence>(iFun);
            else
            {
                // A fresh model built from a null source; NewCreated tells the base class this
                // function did not exist before.
                FxModel = new FnSequence(null);
                NewCreated = true;
            }

            //set common values
            FxBaseModel = FxModel;
            // The note is copied into the view model for editing and only returns to the model in
            // OnSaveViewModel.
            UserNote = FxModel.UserNote.Content.Value;

            // default 
            Editor = new EditorViewModel(FxModel);
            // The option editor and the step editor share FxModel, so on save each writes its own
            // part of the same model.
            StepEditor = new StepEditorViewModel(FxModel);

            // Link  Signal Page
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            #region Pages

            // Registers both link pages with the base class, which keeps them in its page-link
            // collection.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageFeedbacks);

            //--- Page Option
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            // The command and feedback pages are given the link page view models, so the link
            // pages must be created before these pages.
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

            #endregion

            // The options page is the page shown first.
            PageOptions.IsSelected = true;

            // Post Load Setting
            PostLoad();
        }

        /// <summary>
        /// Writes the edited state back into FxModel: note and icon first, then each child view
        /// model saves its own part; the null-conditional calls skip a child that was not created.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            //Save Function
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;

            //Save Editor
            Editor?.Save();
            StepEditor?.SaveSteps();

            // Both link pages are saved with the same false argument.
            LinkPageCommands?.Save(false);
            LinkPageFeedbacks?.Save(false);
            CalendarContent?.Save();
        }

        #region Page Properties

        public FunctionManagerPageViewModel PageOptions
        {
            get => _PageOptions;
            set
            {
                if (Equals(_PageOptions, value)) return;
                _PageOptions = value;
                OnPropertyChanged("PageOptions");
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _PageCommandSignals;
            set
            {
                if (Equals(_PageCommandSignals, value)) return;
                _PageCommandSignals = value;
                OnPropertyChanged("PageCommandSignals");
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => _PageFeedbackSignals;
            set
            {
                if (Equals(_PageFeedbackSignals, value)) return;
                _PageFeedbackSignals = value;
                OnPropertyChanged("PageFeedbackSignals");
            }
        }
        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get => _PageLocalCalendar;
            set
            {
                if (Equals(_PageLocalCalendar, value)) return;
                _PageLocalCalendar = value;
                OnPropertyChanged("PageLocalCalendar");
            }
        }

        #endregion

        #region Local Signal
        public LinkPageViewModel LinkPageCommands
        {
            get => _LinkPageCommands;
            set
            {
                if (Equals(_LinkPageCommands, value)) return;
                _LinkPageCommands = value;
                OnPropertyChanged("LinkPageCommands");
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get => _LinkPageFeedbacks;
            set
            {
                if (Equals(_LinkPageFeedbacks, value)) return;
                _LinkPageFeedbacks = value;
                OnPropertyChanged("LinkPageFeedbacks");
            }
        }
        #endregion

        #region Calendar

        public LocalCalendarViewModel CalendarContent
        {
            get => _CalendarContent;
            set
            {
                if (Equals(_CalendarContent, value)) return;
                _CalendarContent = value;
                OnPropertyChanged("CalendarContent");
            }
        }

        #endregion

        #region Dispose / Unbind

        /// <summary>
        /// Lets go of the child view models built in the constructor: the step editor is released
        /// and the link pages and calendar are unbound; each call is skipped if that child is null.
        /// </summary>
        protected override void OnDisposePages()
        {
            StepEditor?.Release();

            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();

            CalendarContent?.Unbind();
        }
        #endregion

    }
}
