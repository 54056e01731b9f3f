/*
 * Runs the function manager for a timer-delay function. The constructor either wraps an existing
 * function as FnTimerDelay or creates a new one, then builds the editor, link pages for local
 * commands, outputs and feedbacks, and four pages, and calls PostLoad last. Overridden base hooks
 * fill the icon and signal lists from the model and write them back. On save, the custom signal's
 * flags go into CustomOptions, and the note, icon, editor and link pages are copied into the
 * model. On disposal the link pages are unbound.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.FxTimerDelay.Editor;
using FENTATIA.UI.FunctionManagers.FxTimerDelay.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxTimerDelay
{
    public class TimerDelayViewModel : FunctionManagerBaseViewModel
    {
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("TimerDelay0", CustomIconHelper.GetIcon("TimerDelay0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("TimerDelay1", CustomIconHelper.GetIcon("TimerDelay1")));
            IconList.Add(new KeyValuePair<string, ImageSource>("TimerDelay2", CustomIconHelper.GetIcon("TimerDelay2")));

            // Picks the icon whose key matches the model's stored icon name; when none of the
            // three match, FirstOrDefault gives the default pair, whose Key is null.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        protected override void OnLoadFunctionSignals()
        {
            // Cleared first so a reload rebuilds the three rows instead of adding duplicates.
            SignalList.Clear();

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);

            // The custom signal row receives the saved CustomOptions value and the map from
            // TimerDelayEnum.GetMapStateBit, and later reports its flags through GetFlags.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value,
                FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay.TimerDelayEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);
        }

        protected override void OnSaveFunctionSignals()
        {
            // Finds the custom signal's row by matching RowId to the signal's UId; if no row
            // matches, CustomOptions keeps its old value.
            var sc1 = SignalList.FirstOrDefault(o => o.RowId == ((FxModel.SigCustom1)).UId);
            if (sc1 != null) FxModel.CustomOptions.Content.Value = sc1.GetFlags();
        }

        #region View Models

        public EditorViewModel Editor
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Get-only and assigned only in the constructor, so the editor and link pages built from
        /// it keep pointing at the same model.
        /// </summary>
        public FnTimerDelay FxModel { get; }

        #endregion

        #region Ctor

        /// <summary>
        /// A null iFun means a new function is being created; otherwise the given function is
        /// obtained as an FnTimerDelay through FunHelper.
        /// </summary>
        public TimerDelayViewModel(MainView.MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnTimerDelay>(iFun);
            else
            {
                FxModel = new FnTimerDelay();
                // Tells the base class that this model is new rather than loaded.
                NewCreated = true;
            }

            // Gives the base class the same model, so its hooks and this class work on one object.
            FxBaseModel = FxModel;

            // The note is held in the view model and is written back only in OnSaveViewModel.
            UserNote = FxModel.UserNote.Content.Value;

            Editor = new EditorViewModel(FxModel);

            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(),
                this, true, true);
            LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this,
                true, true);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()
                , this, true, true);

            // Registers the three link pages with the base class; OnSaveViewModel saves them and
            // OnDisposePages unbinds them.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);

            // The options page has no link page, while each signal page is paired with the link
            // page for its group.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
            PageFeedbackSignals =
                new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);

            // Makes the options page the one shown when the manager opens.
            PageOptions.IsSelected = true;

            // Called last, once the model, editor, link pages and pages all exist.
            PostLoad();
        }

        #endregion

        #region Save

        /// <summary>
        /// Copies the edited state back into FxModel: first the note and icon, then the editor
        /// fields, then each link page.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // If no icon matched on load and none was chosen since, this writes the default pair's
            // null key.
            FxModel.Icon.Content.Value = IconSelected.Key;

            Editor?.Save();

            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();
        }

        #endregion

        public LinkPageViewModel LinkPageCommands
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public LinkPageViewModel LinkPageOutputs
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageOptions
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageOutputSignals
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unbinds the three link pages when the pages are disposed; any that were never set are
        /// skipped.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageOutputs?.Unbind();
        }
    }
}
