/*
 * Edits one astronomical clock function model. The constructor either takes an existing function
 * as the typed model or creates a new one, then builds an editor, three link pages for local
 * commands, outputs and feedbacks, and four pages wired to those link pages. The base class's
 * override hooks fill the icon list and signal rows and write changes back into the same model
 * instance, which the editor, link pages and signal rows all share.
 */
using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock
{
    public class AstronomicalClockViewModel : FunctionManagerBaseViewModel
    {

        #region ********** Common Properties **********

        public FnAstronomicalClock FxModel { get; }

        #endregion

        #region ********** Initialize **********

        public AstronomicalClockViewModel(FENTATIA.UI.MainView.MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            // An existing function is obtained as the typed clock model through FunHelper; the
            // other branch creates an empty model and flags it as new.
            if (iFun != null)
            {
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnAstronomicalClock>(iFun);
            }
            else
            {
                FxModel = new(null, null);
                NewCreated = true;
            }
            // FxBaseModel points at the same instance, so base-class code and this class act on
            // one model.
            FxBaseModel = FxModel;

            // The note is edited as a local copy and only reaches the model again in
            // OnSaveViewModel.
            UserNote = FxModel.UserNote.Content.Value;
            Editor = new EditorViewModel(FxModel, null);

            // Each link page binds one of the model's local lists, with its filter from
            // LocalGroupHelper, and is registered through AddToPageLinks.
            LinkPageCommands = new(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this);
            LinkPageOutputs = new(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageFeedbacks = new(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);

            // The options page has no link page; each signal page is tied to the link page holding
            // the matching local list, and the options page starts as the selected one.
            PageOptions = new(new FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Pages.OptionUc(), GroupOptions, this);
            PageCommandSignals = new(new FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Pages.CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new(new FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Pages.OutputUc(), GroupOutput, LinkPageOutputs, this);
            PageFeedbackSignals = new(new FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Pages.FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageOptions.IsSelected = true;

            // PostLoad is called only after the model, editor, link pages and pages are all
            // assigned.
            PostLoad();

        }

        /// <summary>
        /// Writes the note and selected icon key back to the model, then lets the editor and each
        /// link page save their own changes; the null-conditional calls skip any that are unset.
        /// </summary>
        protected override void OnSaveViewModel()
        {

            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;

            Editor?.Save();
            LinkPageCommands?.Save();
            LinkPageOutputs?.Save();
            LinkPageFeedbacks?.Save();

        }

        #endregion

        #region ********** MVVM Properties **********

        private FunctionManagerPageViewModel pageOptions;
        /// <summary>
        /// Like every property below, the setter raises PropertyChanged only when the new value
        /// differs by Equals.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get => pageOptions;
            set
            {
                if (Equals(pageOptions, value)) return;
                pageOptions = value;
                OnPropertyChanged();
            }
        }

        private FunctionManagerPageViewModel pageCommandSignals;
        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => pageCommandSignals;
            set
            {
                if (Equals(pageCommandSignals, value)) return;
                pageCommandSignals = value;
                OnPropertyChanged();
            }
        }

        private FunctionManagerPageViewModel pageOutputSignals;
        public FunctionManagerPageViewModel PageOutputSignals
        {
            get => pageOutputSignals;
            set
            {
                if (Equals(pageOutputSignals, value)) return;
                pageOutputSignals = value;
                OnPropertyChanged();
            }
        }

        private FunctionManagerPageViewModel pageFeedbackSignals;
        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => pageFeedbackSignals;
            set
            {
                if (Equals(pageFeedbackSignals, value)) return;
                pageFeedbackSignals = value;
                OnPropertyChanged();
            }
        }

        private FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel linkPageCommands;
        public FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel LinkPageCommands
        {
            get => linkPageCommands;
            set
            {
                if (Equals(linkPageCommands, value)) return;
                linkPageCommands = value;
                OnPropertyChanged();
            }
        }

        private FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel linkPageFeedbacks;
        public FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel LinkPageFeedbacks
        {
            get => linkPageFeedbacks;
            set
            {
                if (Equals(linkPageFeedbacks, value)) return;
                linkPageFeedbacks = value;
                OnPropertyChanged();
            }
        }

        private FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel linkPageOutputs;
        public FENTATIA.UI.FunctionManagers.LinkPage.LinkPageViewModel LinkPageOutputs
        {
            get => linkPageOutputs;
            set
            {
                if (Equals(linkPageOutputs, value)) return;
                linkPageOutputs = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region ********** ViewModel Methods **********

        /// <summary>
        /// Unbinds the three link pages; the editor and pages are left as they are.
        /// </summary>
        protected override void OnDisposePages()
        {

            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageOutputs?.Unbind();

        }

        protected override void OnLoadIcons()
        {

            // Add function icons
            IconList.Add(new("AstronomicalClock0", ResourceLoader.Images.CustomIconHelper.GetIcon("AstronomicalClock0")));
            IconList.Add(new("AstronomicalClock1", ResourceLoader.Images.CustomIconHelper.GetIcon("AstronomicalClock1")));

            // Selects the icon whose key matches the model's stored icon; with no match
            // FirstOrDefault returns null.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);

        }

        /// <summary>
        /// Clearing first keeps repeated calls from adding duplicate rows; each signal row is
        /// followed by AddSignalLinks for the same signal.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {

            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);
            // The custom signal row also receives the stored custom options value and the
            // state-bit map from AstronomicalClockEnum, which the other two rows do not.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1
                , FxModel.CustomOptions.Content.Value
                , FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapStateBit()
                ));
            AddSignalLinks(FxModel.SigCustom1);

        }

        protected override void OnSaveFunctionSignals()
        {

            // Finds the custom signal's row by matching RowId to SigCustom1's UId; if it is absent
            // the stored options stay unchanged, otherwise its GetFlags result replaces them.
            var model = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (model != null) FxModel.CustomOptions.Content.Value = model.GetFlags();

        }

        #endregion

        #region ********** Custom Methods **********

        /// <summary>
        /// Editor built in the constructor from FxModel; OnSaveViewModel saves it.
        /// </summary>
        private EditorViewModel editor;
        public EditorViewModel Editor
        {
            get => editor;
            set
            {
                if (Equals(editor, value)) return;
                editor = value;
                OnPropertyChanged();
            }
        }

        #endregion

    }
}
