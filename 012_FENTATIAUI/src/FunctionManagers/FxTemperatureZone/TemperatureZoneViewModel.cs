/*
 * Edits one temperature zone. The constructor wraps an existing function or creates a new one,
 * then hands that same model instance to five editors and five link pages, so every view edits one
 * object. Edits stay in the editors and pages until OnSaveViewModel writes them back. The editors
 * keep each other current through Reload and UpdateControlMode, which only refresh and never save.
 * The constructor's order matters: editors first, then link pages, then page views, and PostLoad
 * last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorBasic;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil;
using FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;
using LinkOutputsViewModel = FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkOutputs.LinkPageViewModel;
using LinkProbesViewModel = FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkProbes.LinkPageViewModel;
using LinkTemdisViewModel = FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkTemdis.LinkPageViewModel;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone
{
    /// <summary>
    /// View model for a temperature-zone function: its editors (basic, set points, control mode,
    /// auxiliary, fan coil) and its link pages (probes, outputs, displays, commands, feedbacks).
    /// The editors call Reload and UpdateControlMode when a value that the others show changes.
    /// </summary>
    public class TemperatureZoneViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// Each editor is built once in the constructor with the zone model and this view model.
        /// </summary>
        private EditorBasicViewModel _EditorBasic;
        private EditorSetPointsViewModel _EditorSetPoints;
        private EditorControlModeViewModel _EditorControlMode;
        private EditorAuxiliaryViewModel _EditorAuxiliary;
        private EditorFanCoilViewModel _EditorFanCoil;

        /// <summary>
        /// Each link page edits one of the model's local groups.
        /// </summary>
        private LinkProbesViewModel _LinkPageProbes;
        private LinkOutputsViewModel _LinkPageOutputs;
        private LinkTemdisViewModel _LinkPageTemdis;
        private LinkPageViewModel _LinkPageCommands;
        private LinkPageViewModel _LinkPageFeedbacks;

        public FnTemperatureZone FxModel { get; }

        /// <summary>
        /// A null function creates a new, unsaved model and marks it as newly created.
        /// </summary>
        public TemperatureZoneViewModel(MainViewViewModel mvvm, IFunction iFun)
            : base(mvvm)
        {
            if (iFun != null)
            {
                // Converts the given function into the typed temperature-zone model that the
                // editors work on.
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnTemperatureZone>(iFun);
            }
            else
            {
                FxModel = new FnTemperatureZone(null, null);
                NewCreated = true;
            }
            // FxBaseModel gives the base class the same instance that FxModel holds, so the base
            // and the editors act on one object.
            FxBaseModel = FxModel;
            // The note is copied into the view model and reaches the model again only through
            // OnSaveViewModel.
            UserNote = FxModel.UserNote.Content.Value;

            // Every editor receives this view model, which is how it reaches Reload and
            // UpdateControlMode.
            EditorBasic = new EditorBasicViewModel(FxModel, this);
            EditorSetPoints = new EditorSetPointsViewModel(FxModel, this);
            EditorControlMode = new EditorControlModeViewModel(FxModel, this);
            EditorAuxiliary = new EditorAuxiliaryViewModel(FxModel, this);
            EditorFanCoil = new EditorFanCoilViewModel(FxModel, this);

            // Four of the pages get a local group plus the LocalGroupHelper filter for that kind
            // of signal; the displays page gets only its group.
            LinkPageProbes = new LinkProbesViewModel(FxModel.LocalProbes, LocalGroupHelper.GetFilterTemperatureSignals(), this, true);
            LinkPageOutputs = new LinkOutputsViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this, true);
            LinkPageTemdis = new LinkTemdisViewModel(FxModel.LocalDisplay, this);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(true), this, true);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true);

            AddToPageLinks(LinkPageProbes);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageTemdis);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageFeedbacks);

            // The zone has no page views of its own: its link pages are listed as pages, its
            // editors stand beside them (TemperatureZoneUc).
            foreach (var (title, link) in new (string, LinkPageVm)[] { (GroupProbe, LinkPageProbes), (GroupOutput, LinkPageOutputs),
                         (GroupDisplay, LinkPageTemdis), (GroupCommand, LinkPageCommands), (GroupFeedback, LinkPageFeedbacks) })
                _ = new FunctionManagerPageViewModel(null, title, link, this);
            // Selects the first entry of Pages so that a page is shown when the view opens. Pages
            // must already hold at least one page here, or the index fails.
            Pages[0].IsSelected = true;

            // PostLoad runs only once the editors, link pages and page views all exist.
            PostLoad();
        }

        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("TemperatureZone0", CustomIconHelper.GetIcon("TemperatureZone0")));
            // Picks the entry whose key equals the stored icon name. If nothing matches,
            // FirstOrDefault returns a default pair whose Key is null.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        protected override void OnLoadFunctionSignals()
        {
            // The list is cleared first so that a repeated load does not add the signals twice.
            SignalList.Clear();
            // The eleven zone signals are listed in this fixed order, and the signal rows follow
            // it.
            foreach (var iSig in new[] { FxModel.SigState, FxModel.SigTemperatureRoom, FxModel.SigTemperatureOutdoor,
                         FxModel.SigHumidity, FxModel.SigCo2, FxModel.SigHeatState, FxModel.SigHeatSp, FxModel.SigHeatStatus,
                         FxModel.SigCoolState, FxModel.SigCoolSp, FxModel.SigCoolStatus })
            {
                SignalList.Add(new RowBaseSignalViewModel(this, iSig));
                // Besides the row, each signal's links are registered with the base class.
                AddSignalLinks(iSig);
            }
        }

        /// <summary>
        /// Refreshes every editor from the zone's dynamic settings, after an editor changed a set
        /// point limit or a fan speed that the others show.
        /// </summary>
        public void Reload()
        {
            // The ?. steps let this run while some editors are still null, as they are during
            // construction. The basic editor refreshes first and the fan-coil editor last.
            EditorBasic?.Refresh();
            EditorSetPoints?.Refresh();
            EditorControlMode?.Refresh();
            EditorAuxiliary?.Refresh();
            EditorFanCoil?.Refresh();
        }

        /// <summary>
        /// A heating or cooling control mode changed in the control-mode editor: the editors that
        /// depend on it are refreshed, the control-mode editor itself keeps its edit.
        /// </summary>
        public void UpdateControlMode(TemperatureZoneEnum.ControlModeEnum mode, ControlParameters opt)
        {
            // Neither the basic editor nor the control-mode editor is refreshed here; only these
            // three reload from the model.
            EditorSetPoints?.Refresh();
            EditorAuxiliary?.Refresh();
            EditorFanCoil?.Refresh();
        }

        /// <summary>
        /// Writes the user note, icon, every editor and every link page back to the model.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            // The note and icon are written first, then the editors, then the link pages. Each
            // writes its own part of the shared model.
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;

            EditorBasic?.Save();
            EditorSetPoints?.Save();
            EditorControlMode?.Save();
            EditorAuxiliary?.Save();
            EditorFanCoil?.Save();

            LinkPageProbes?.Save();
            LinkPageOutputs?.Save();
            LinkPageTemdis?.Save();
            LinkPageCommands?.Save();
            LinkPageFeedbacks?.Save();
        }

        protected override void OnDisposePages()
        {
            // Only the link pages are unbound; the editors have no unbind step here.
            LinkPageProbes?.Unbind();
            LinkPageOutputs?.Unbind();
            LinkPageTemdis?.Unbind();
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
        }

        /// <summary>
        /// Each setter skips an equal value and otherwise raises PropertyChanged. The string passed
        /// must match the property's own name, or bindings will not refresh.
        /// </summary>
        public EditorBasicViewModel EditorBasic
        {
            get { return _EditorBasic; }
            set { if (Equals(_EditorBasic, value)) return; _EditorBasic = value; OnPropertyChanged("EditorBasic"); }
        }

        public EditorSetPointsViewModel EditorSetPoints
        {
            get { return _EditorSetPoints; }
            set { if (Equals(_EditorSetPoints, value)) return; _EditorSetPoints = value; OnPropertyChanged("EditorSetPoints"); }
        }

        public EditorControlModeViewModel EditorControlMode
        {
            get { return _EditorControlMode; }
            set { if (Equals(_EditorControlMode, value)) return; _EditorControlMode = value; OnPropertyChanged("EditorControlMode"); }
        }

        public EditorAuxiliaryViewModel EditorAuxiliary
        {
            get { return _EditorAuxiliary; }
            set { if (Equals(_EditorAuxiliary, value)) return; _EditorAuxiliary = value; OnPropertyChanged("EditorAuxiliary"); }
        }

        public EditorFanCoilViewModel EditorFanCoil
        {
            get { return _EditorFanCoil; }
            set { if (Equals(_EditorFanCoil, value)) return; _EditorFanCoil = value; OnPropertyChanged("EditorFanCoil"); }
        }

        /// <summary>
        /// The probes, outputs and displays pages are three different LinkPageViewModel types, told
        /// apart by their aliases.
        /// </summary>
        public LinkProbesViewModel LinkPageProbes
        {
            get { return _LinkPageProbes; }
            set { if (Equals(_LinkPageProbes, value)) return; _LinkPageProbes = value; OnPropertyChanged("LinkPageProbes"); }
        }

        public LinkOutputsViewModel LinkPageOutputs
        {
            get { return _LinkPageOutputs; }
            set { if (Equals(_LinkPageOutputs, value)) return; _LinkPageOutputs = value; OnPropertyChanged("LinkPageOutputs"); }
        }

        public LinkTemdisViewModel LinkPageTemdis
        {
            get { return _LinkPageTemdis; }
            set { if (Equals(_LinkPageTemdis, value)) return; _LinkPageTemdis = value; OnPropertyChanged("LinkPageTemdis"); }
        }

        /// <summary>
        /// Commands and feedbacks share one generic link page type; they differ only in the group
        /// and filter given in the constructor.
        /// </summary>
        public LinkPageViewModel LinkPageCommands
        {
            get { return _LinkPageCommands; }
            set { if (Equals(_LinkPageCommands, value)) return; _LinkPageCommands = value; OnPropertyChanged("LinkPageCommands"); }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get { return _LinkPageFeedbacks; }
            set { if (Equals(_LinkPageFeedbacks, value)) return; _LinkPageFeedbacks = value; OnPropertyChanged("LinkPageFeedbacks"); }
        }
    }
}
