/*
 * Builds and saves the function-manager state for one siren function. The constructor either wraps
 * an existing function or creates a new one. It then wires one editor, three link pages (input
 * groups, commands, feedbacks) and four tab pages around the shared FxModel. The signal list holds
 * four rows: main, state and two custom signals. The custom rows carry diagnostic flags that are
 * read from and written back to DiagOptions. Saving pushes the icon, note, editor and all link
 * pages back into FxModel, and disposing unbinds the link pages.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media;
using FENTATIA.Assets;
using ResourceLoader.Images;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.FunctionManagers.FxSiren.Editor;
using FENTATIA.UI.FunctionManagers.FxSiren.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;

namespace FENTATIA.UI.FunctionManagers.FxSiren
{
    /// <summary>
    /// SirenViewModel
    /// </summary>
    public class SirenViewModel : FunctionManagerBaseViewModel
    {
        #region Fields

        private EditorViewModel mEditor;

        private FunctionManagerPageViewModel mPageOptions;

        private FunctionManagerPageViewModel mPageGroupSignals;

        private FunctionManagerPageViewModel mPageCommandSignals;

        private FunctionManagerPageViewModel mPageFeedbackSignals;

        private LinkPageViewModel mLinkPageCommands;

        private LinkPageViewModel mLinkPageFeedbacks;

        /// <summary>
        /// Typed with the group-specific LinkPageViewModel, unlike the command and feedback pages,
        /// which use the unqualified LinkPageViewModel.
        /// </summary>
        private Pages.LinkGroups.LinkPageViewModel mLinkPageGroups;

        #endregion Fields

        #region Methods

        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("Siren0", CustomIconHelper.GetIcon("Siren0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Siren1", CustomIconHelper.GetIcon("Siren1")));

            // If the stored icon name matches neither entry, this gives a default pair whose Key
            // is null.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        protected override void OnLoadFunctionSignals()
        {
            // Cleared first, so reloading never duplicates rows.
            SignalList.Clear();

            // Main and state rows carry no flags (0) and no bit map.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain, 0, null));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState, 0, null));
            AddSignalLinks(FxModel.SigState);

            // Custom rows are seeded with the stored diagnostic value and decoded through the
            // siren state-bit map.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.DiagOptions.Diag1.Value, SirenEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom2, FxModel.DiagOptions.Diag2.Value, SirenEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom2);
        }

        protected override void OnSaveFunctionSignals()
        {
            // Rows are found by matching RowId to the signal UId; a missing row leaves the stored
            // diagnostic value untouched.
            var paramCustom1 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (paramCustom1 != null)
            {
                FxModel.DiagOptions.Diag1.Value = paramCustom1.GetFlags();
            }

            var paramCustom2 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom2.UId);
            if (paramCustom2 != null)
            {
                FxModel.DiagOptions.Diag2.Value = paramCustom2.GetFlags();
            }

        }

        #region Properties & commands

        public EditorViewModel Editor
        {
            get => mEditor;
            set
            {
                if (Equals(mEditor, value))
                {
                    return;
                }

                mEditor = value;
                OnPropertyChanged();
            }
        }

        public FnSiren FxModel { get; }

        #endregion Properties & commands

        #region Constructors

        /// <summary>
        /// A null function means a new siren: a fresh FnSiren is created and flagged NewCreated.
        /// </summary>
        public SirenViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
            {
                FxModel = iFun.GetAsPredefinedTypedFunction<FnSiren>();
            }
            else
            {
                FxModel = new FnSiren();
                NewCreated = true;
            }

            // Load variables in based classes
            FxBaseModel = FxModel;
            UserNote = FxModel.UserNote.Content.Value;

            Editor = new EditorViewModel(FxModel, null, 0, true);

            // The three link pages must exist before the tab pages below, which take them as
            // arguments.
            LinkPageGroups = new Pages.LinkGroups.LinkPageViewModel(FxModel.LocalGroups, LocalGroupHelper.GetFilterSirenGroups(), this);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);

            // Registers each link page with the base view model.
            AddToPageLinks(LinkPageGroups);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageFeedbacks);

            // The options page is built without a link page; the other three each get the link
            // page for their signals.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageGroupSignals = new FunctionManagerPageViewModel(new GroupUc(), GroupInputSiren, LinkPageGroups, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupSiren, LinkPageFeedbacks, this);

            // Options is the tab shown first.
            PageOptions.IsSelected = true;

            // Runs last, once the model, editor and all pages are set.
            PostLoad();
        }

        #endregion Constructors

        protected override void OnSaveViewModel()
        {
            // Writes the selected icon's key back as the stored icon name.
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.UserNote.Content.Value = UserNote;
            // Null-conditional calls let saving go ahead even if a sub-view model was never
            // created.
            Editor?.Save();
            LinkPageGroups?.Save();
            LinkPageCommands?.Save();
            LinkPageFeedbacks?.Save();
        }

        #region pages

        public FunctionManagerPageViewModel PageOptions
        {
            get => mPageOptions;
            set
            {
                if (Equals(mPageOptions, value))
                {
                    return;
                }

                mPageOptions = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageGroupSignals
        {
            get => mPageGroupSignals;
            set
            {
                if (Equals(mPageGroupSignals, value))
                {
                    return;
                }

                mPageGroupSignals = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => mPageCommandSignals;
            set
            {
                if (Equals(mPageCommandSignals, value))
                {
                    return;
                }

                mPageCommandSignals = value;
                OnPropertyChanged();
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => mPageFeedbackSignals;
            set
            {
                if (Equals(mPageFeedbackSignals, value))
                {
                    return;
                }

                mPageFeedbackSignals = value;
                OnPropertyChanged();
            }
        }

        public LinkPageViewModel LinkPageCommands
        {
            get => mLinkPageCommands;
            set
            {
                if (Equals(mLinkPageCommands, value))
                {
                    return;
                }

                mLinkPageCommands = value;
                OnPropertyChanged();
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get => mLinkPageFeedbacks;
            set
            {
                if (Equals(mLinkPageFeedbacks, value))
                {
                    return;
                }

                mLinkPageFeedbacks = value;
                OnPropertyChanged();
            }
        }

        public Pages.LinkGroups.LinkPageViewModel LinkPageGroups
        {
            get => mLinkPageGroups;
            set
            {
                if (Equals(mLinkPageGroups, value))
                {
                    return;
                }

                mLinkPageGroups = value;
                OnPropertyChanged();
            }
        }

        #endregion pages

        #endregion Methods

        /// <summary>
        /// Unbinds only the three link pages; the editor and tab pages are not touched here.
        /// </summary>
        protected override void OnDisposePages()
        {
            // unbind and get rid of page VMs
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            LinkPageGroups?.Unbind();
        }
    }
}
