/*
 * Edits one temperature system function, either wrapping an existing model or creating a new one,
 * and exposes four editors, five link pages and six pages for binding. Four boolean flags mirror
 * bits of the model's config value. Each change to a flag recombines them into Config, updates the
 * section visibilities, stores the settings on the model, refreshes editors and link pages, and
 * narrows the signal list. The constructor order matters: editors exist before LoadconfigFlags
 * runs its first refresh, and link pages are built afterwards. On save, the note, icon, config,
 * editors and link pages are written back to the model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorAlgorithm;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorBasic;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorPump;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorSeasonCalendar;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;
using LinkOutputsViewModel = FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkOutputs.LinkPageViewModel;
using LinkTemperatureZonesViewModel = FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkTemperatureZones.LinkPageViewModel;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem
{
    public class TemperatureSystemViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// Editor view models, created once in the constructor on the same model; every refresh or
        /// save checks them for null first.
        /// </summary>
        private EditorBasicViewModel _EditorBasic;
        private EditorAlgorithmViewModel _EditorAlgorithm;
        private EditorPumpViewModel _EditorPump;
        private EditorSeasonCalendarViewModel _EditorSeason;

        /// <summary>
        /// True while LoadconfigFlags copies stored bits into the flags. Each flag setter's call to
        /// UpdateConfigFlags then returns early, so the recompute runs once at the end instead of
        /// once per flag.
        /// </summary>
        private bool _disableUpdate;
        /// <summary>
        /// Combined ConfigFlag bitmask built from the four flags; after any update it holds only
        /// those four bits.
        /// </summary>
        private int _Config;

        /// <summary>
        /// Each flag mirrors one ConfigFlag bit, and its setter triggers UpdateConfigFlags.
        /// </summary>
        private bool _flagSeasonRtc;
        private bool _flagAlgorithm;
        private bool _flagPumpHeating;
        private bool _flagPumpCooling;

        /// <summary>
        /// Within this class these are assigned only by UpdateConfigFlags, which derives them from
        /// the flags.
        /// </summary>
        private Visibility _SeasonRtcVisibility;
        private Visibility _AlgorithmVisibility;
        private Visibility _PumpControlVisibility;
        private Visibility _OutputVisibility;

        /// <summary>
        /// Each page pairs a user control with a group and, except for the options page, a link
        /// page.
        /// </summary>
        private FunctionManagerPageViewModel _PageOptions;
        private FunctionManagerPageViewModel _PageTemperatureZoneSignals;
        private FunctionManagerPageViewModel _PageCommandSignals;
        private FunctionManagerPageViewModel _PageOutputSignals;
        private FunctionManagerPageViewModel _PageFeedbackSignals;
        private FunctionManagerPageViewModel _PageTemperatureSignals;

        /// <summary>
        /// Link pages, each built on one local group of the model with a filter from
        /// LocalGroupHelper; OnDisposePages unbinds them.
        /// </summary>
        private LinkPageViewModel _LinkPageCommands;
        private LinkPageViewModel _LinkPageFeedbacks;
        private LinkOutputsViewModel _LinkPageOutputs;
        private LinkPageViewModel _LinkPageInputs;

        private LinkTemperatureZonesViewModel _LinkPageTemperatureZones;

        /// <summary>
        /// Registers the four icon variants, then selects the one whose key matches the icon stored
        /// on the model.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("SystemTemperature0", CustomIconHelper.GetIcon("SystemTemperature0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("SystemTemperature1", CustomIconHelper.GetIcon("SystemTemperature1")));
            IconList.Add(new KeyValuePair<string, ImageSource>("SystemTemperature2", CustomIconHelper.GetIcon("SystemTemperature2")));
            IconList.Add(new KeyValuePair<string, ImageSource>("SystemTemperature3", CustomIconHelper.GetIcon("SystemTemperature3")));

            // If the stored icon matches none of the four keys, FirstOrDefault yields the default
            // pair.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// Rebuilds the full row list from scratch, one row per model signal plus its links.
        /// UpdateSignalList later filters these rows by UId.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);

            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigWinter));
            AddSignalLinks(FxModel.SigWinter);

            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigSummer));
            AddSignalLinks(FxModel.SigSummer);

            // This row alone receives the model's stored Custom1 value and a state list, and
            // OnSaveFunctionSignals reads it back through GetFlags.
            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.Custom1.Content.Value, TemperatureSystemEnum.GetStateList()));
            AddSignalLinks(FxModel.SigCustom1);

            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigTemperatureOutdoorDmd));
            AddSignalLinks(FxModel.SigTemperatureOutdoorDmd);

            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigPumpHeat));
            AddSignalLinks(FxModel.SigPumpHeat);

            SignalList.Add(
                new RowBaseSignalViewModel(this, FxModel.SigPumpCool));
            AddSignalLinks(FxModel.SigPumpCool);
        }

        /// <summary>
        /// Builds the UIds of the rows that should stay in the list. The first four are always
        /// kept, and the other three depend on the flags. Example: with only HeatingPumpEnabled
        /// set, the list holds State, Winter, Summer, Custom1 and PumpHeat.
        /// </summary>
        private void UpdateSignalList(TemperatureSystemEnum.ConfigFlag cf)
        {
            IList<int> uidList = new List<int>();

            uidList.Add(FxModel.SigState.UId);
            uidList.Add(FxModel.SigWinter.UId);
            uidList.Add(FxModel.SigSummer.UId);
            uidList.Add(FxModel.SigCustom1.UId);

            // The outdoor demand signal belongs to the algorithm section, so it is listed only
            // when the algorithm bit is set.
            if (cf.HasFlag(TemperatureSystemEnum.ConfigFlag.AlgorithmEnabled))
            {
                uidList.Add(FxModel.SigTemperatureOutdoorDmd.UId);
            }

            if (cf.HasFlag(TemperatureSystemEnum.ConfigFlag.HeatingPumpEnabled))
            {
                uidList.Add(FxModel.SigPumpHeat.UId);
            }

            if (cf.HasFlag(TemperatureSystemEnum.ConfigFlag.CoolingPumpEnabled))
            {
                uidList.Add(FxModel.SigPumpCool.UId);
            }

            UpdateSignalListFilterCriteria(uidList);
        }

        /// <summary>
        /// Writes back only the Custom1 row. If that row is not in SignalList, Custom1 keeps its
        /// previous value.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            var sigSelectorMode = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (sigSelectorMode != null)
            {
                FxModel.Custom1.Content.Value = sigSelectorMode.GetFlags();
            }
        }

        /// <summary>
        /// Each setter skips unchanged values, so PropertyChanged fires only on a real change. The
        /// string passed must match the property name for bindings to update.
        /// </summary>
        public EditorBasicViewModel EditorBasic
        {
            get { return _EditorBasic; }
            set
            {
                if (Equals(_EditorBasic, value))
                    return;

                _EditorBasic = value;
                OnPropertyChanged("EditorBasic");
            }
        }

        public EditorAlgorithmViewModel EditorAlgorithm
        {
            get { return _EditorAlgorithm; }
            set
            {
                if (Equals(_EditorAlgorithm, value))
                    return;

                _EditorAlgorithm = value;
                OnPropertyChanged("EditorAlgorithm");
            }
        }

        public EditorPumpViewModel EditorPump
        {
            get { return _EditorPump; }
            set
            {
                if (Equals(_EditorPump, value))
                    return;

                _EditorPump = value;
                OnPropertyChanged("EditorPump");
            }
        }

        /// <summary>
        /// The notified name follows the property, EditorSeasonRtc, not the backing field.
        /// </summary>
        public EditorSeasonCalendarViewModel EditorSeasonRtc
        {
            get { return _EditorSeason; }
            set
            {
                if (Equals(_EditorSeason, value))
                    return;

                _EditorSeason = value;
                OnPropertyChanged("EditorSeasonRtc");
            }
        }

        /// <summary>
        /// Copies the stored config bits into the four flags with updates suppressed, then
        /// recomputes once. It must run after the editors exist so their Refresh is reached.
        /// </summary>
        private void LoadconfigFlags()
        {
            _disableUpdate = true;

            // Config is set from the raw stored value here, but the recompute below replaces it
            // with the four flag bits only.
            Config = FxModel.Config.Content.Value;
            var c = (TemperatureSystemEnum.ConfigFlag)Config;

            FlagSeasonRtc = c.HasFlag(TemperatureSystemEnum.ConfigFlag.TemperatureSummerWinterEnabled);
            FlagAlgorithm = c.HasFlag(TemperatureSystemEnum.ConfigFlag.AlgorithmEnabled);
            FlagPumpHeating = c.HasFlag(TemperatureSystemEnum.ConfigFlag.HeatingPumpEnabled);
            FlagPumpCooling = c.HasFlag(TemperatureSystemEnum.ConfigFlag.CoolingPumpEnabled);

            _disableUpdate = false;
            // The guard is cleared first; otherwise this call would return immediately and leave
            // the visibilities, model settings and signal list unset.
            UpdateConfigFlags();
        }

        /// <summary>
        /// Central recompute, called from every flag setter and from LoadconfigFlags. It does
        /// nothing while _disableUpdate is set.
        /// </summary>
        public void UpdateConfigFlags()
        {
            if (_disableUpdate)
            {
                return;
            }

            // Example: FlagSeasonRtc and FlagPumpCooling set gives TemperatureSummerWinterEnabled
            // | CoolingPumpEnabled. The season section is then visible, the algorithm section
            // collapsed, pump and output visible, and SigPumpCool is added to the signal list.
            var config = TemperatureSystemEnum.ConfigFlag.Empty;

            config |= FlagSeasonRtc ? TemperatureSystemEnum.ConfigFlag.TemperatureSummerWinterEnabled : TemperatureSystemEnum.ConfigFlag.Empty;
            config |= FlagAlgorithm ? TemperatureSystemEnum.ConfigFlag.AlgorithmEnabled : TemperatureSystemEnum.ConfigFlag.Empty;
            config |= FlagPumpHeating ? TemperatureSystemEnum.ConfigFlag.HeatingPumpEnabled : TemperatureSystemEnum.ConfigFlag.Empty;
            config |= FlagPumpCooling ? TemperatureSystemEnum.ConfigFlag.CoolingPumpEnabled : TemperatureSystemEnum.ConfigFlag.Empty;

            SeasonRtcVisibility = FlagSeasonRtc ? Visibility.Visible : Visibility.Collapsed;
            AlgorithmVisibility = FlagAlgorithm ? Visibility.Visible : Visibility.Collapsed;
            // Pump control and outputs share one condition: either pump enabled.
            PumpControlVisibility = FlagPumpHeating || FlagPumpCooling ? Visibility.Visible : Visibility.Collapsed;
            OutputVisibility = FlagPumpHeating || FlagPumpCooling ? Visibility.Visible : Visibility.Collapsed;

            Config = (int)config;
            // Passes the new bitmask to the model immediately, not only on save.
            FxModel.StoreDynamicSettings(Config);

            // During the first call from the constructor the link pages are still null, so only
            // the editors are refreshed. Later calls refresh the link pages too.
            if (EditorBasic != null) EditorBasic.Refresh();
            if (EditorAlgorithm != null) EditorAlgorithm.Refresh();
            if (EditorPump != null) EditorPump.Refresh();

            if (LinkPageTemperatureZones != null) LinkPageTemperatureZones.Refresh();
            if (LinkPageOutputs != null) LinkPageOutputs.Refresh();
            if (LinkPageCommands != null) LinkPageCommands.Refresh();
            // Runs last so the signal filter follows the same bitmask just stored.
            UpdateSignalList(config);
        }

        /// <summary>
        /// Also written in OnSaveViewModel to the model's Config content.
        /// </summary>
        public int Config
        {
            get { return _Config; }
            set
            {
                if (_Config == value)
                    return;

                _Config = value;
                OnPropertyChanged("Config");
            }
        }

        /// <summary>
        /// A changed value notifies the UI and then recomputes everything derived from the flags.
        /// Setting the same value does nothing.
        /// </summary>
        public bool FlagSeasonRtc
        {
            get { return _flagSeasonRtc; }
            set
            {
                if (_flagSeasonRtc != value)
                {
                    _flagSeasonRtc = value;
                    OnPropertyChanged("FlagSeasonRtc");
                    UpdateConfigFlags();
                }
            }
        }

        public bool FlagAlgorithm
        {
            get { return _flagAlgorithm; }
            set
            {
                if (_flagAlgorithm != value)
                {
                    _flagAlgorithm = value;
                    OnPropertyChanged("FlagAlgorithm");
                    UpdateConfigFlags();
                }
            }
        }

        public bool FlagPumpHeating
        {
            get { return _flagPumpHeating; }
            set
            {
                if (_flagPumpHeating != value)
                {
                    _flagPumpHeating = value;
                    OnPropertyChanged("FlagPumpHeating");
                    UpdateConfigFlags();
                }
            }
        }

        public bool FlagPumpCooling
        {
            get { return _flagPumpCooling; }
            set
            {
                if (_flagPumpCooling != value)
                {
                    _flagPumpCooling = value;
                    OnPropertyChanged("FlagPumpCooling");
                    UpdateConfigFlags();
                }
            }
        }

        public Visibility SeasonRtcVisibility
        {
            get { return _SeasonRtcVisibility; }
            set
            {
                if (_SeasonRtcVisibility == value)
                    return;

                _SeasonRtcVisibility = value;
                OnPropertyChanged("SeasonRtcVisibility");
            }
        }

        public Visibility AlgorithmVisibility
        {
            get { return _AlgorithmVisibility; }
            set
            {
                if (_AlgorithmVisibility == value)
                {
                    return;
                }

                _AlgorithmVisibility = value;
                OnPropertyChanged("AlgorithmVisibility");
            }
        }

        public Visibility PumpControlVisibility
        {
            get { return _PumpControlVisibility; }
            set
            {
                if (_PumpControlVisibility == value) return;

                _PumpControlVisibility = value;
                OnPropertyChanged("PumpControlVisibility");
            }
        }

        public Visibility OutputVisibility
        {
            get { return _OutputVisibility; }
            set
            {
                if (_OutputVisibility == value) return;

                _OutputVisibility = value;
                OnPropertyChanged("OutputVisibility");
            }
        }

        /// <summary>
        /// Set only in the constructor, to either the typed existing function or a new one.
        /// </summary>
        public FnTemperatureSystem FxModel { get; }

        /// <summary>
        /// Build order is model, note, editors, config flags, link pages, pages, then PostLoad.
        /// Each step relies on the ones before it being in place.
        /// </summary>
        public TemperatureSystemViewModel(MainViewViewModel mvvm, IFunction iFun)
            : base(mvvm)
        {
            if (iFun != null)
            {
                // An existing function is converted to the typed FnTemperatureSystem before use.
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnTemperatureSystem>(iFun);
            }
            else
            {
                // A null function means a new one is being created, and NewCreated records that.
                FxModel = new FnTemperatureSystem(null, null);
                NewCreated = true;
            }

            // Gives the base class the same model instance this class edits.
            FxBaseModel = FxModel;

            UserNote = FxModel.UserNote.Content.Value;

            // Created before LoadconfigFlags so its closing UpdateConfigFlags can refresh them.
            EditorBasic = new EditorBasicViewModel(FxModel);
            EditorAlgorithm = new EditorAlgorithmViewModel(FxModel);
            EditorPump = new EditorPumpViewModel(FxModel);
            EditorSeasonRtc = new EditorSeasonCalendarViewModel(FxModel);

            LoadconfigFlags();
   
            // Link pages are created after the flags are loaded, so they are not refreshed during
            // construction.
            LinkPageTemperatureZones = new LinkTemperatureZonesViewModel(FxModel.LocalTemperatureZone, LocalGroupHelper.GetFilterTemperatureZone(), this, true);
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(), this, true);
            LinkPageOutputs = new LinkOutputsViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true);
            LinkPageInputs = new LinkPageViewModel(FxModel.LocalTemperature, LocalGroupHelper.GetFilterTemperatureSignals(), this);

            // Registers the link pages with the base class in the same order as they were created.
            AddToPageLinks(LinkPageTemperatureZones);
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);
            AddToPageLinks(LinkPageInputs);

            // The options page has no link page; each other page is tied to the link page built
            // above.
            PageOptions = new FunctionManagerPageViewModel(
                new OptionUc(), GroupOptions, this);
            PageTemperatureZoneSignals = new FunctionManagerPageViewModel(
                new ZoneTemperatureFxUc(), GroupTemperatureZone, LinkPageTemperatureZones, this);
            PageCommandSignals = new FunctionManagerPageViewModel(
                new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(
                new OutputUc(), GroupOutput, LinkPageOutputs, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(
                new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageTemperatureSignals = new FunctionManagerPageViewModel(
                new ProbeUc(), GroupTemperature, LinkPageInputs, this);

            // Opens on the options page.
            PageOptions.IsSelected = true;

            // Runs last, once all pages and link pages exist.
            PostLoad();
        }

        /// <summary>
        /// Writes the note, icon and config first, then asks each editor and link page to save into
        /// the model.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;
            // Stores the bitmask last computed by UpdateConfigFlags.
            FxModel.Config.Content.Value = Config;

            if (EditorBasic != null) EditorBasic.Save();
            if (EditorAlgorithm != null) EditorAlgorithm.Save();
            if (EditorPump != null) EditorPump.Save();
            if (EditorSeasonRtc != null) EditorSeasonRtc.Save();

            if (LinkPageTemperatureZones != null) LinkPageTemperatureZones.Save();
            if (LinkPageCommands != null) LinkPageCommands.Save();
            // Passes true when neither pump is enabled, the same condition that collapses the
            // output section.
            if (LinkPageOutputs != null) LinkPageOutputs.Save(!FlagPumpHeating && !FlagPumpCooling);
            if (LinkPageFeedbacks != null) LinkPageFeedbacks.Save();
            // Passes true when the algorithm is disabled, the same condition that collapses the
            // algorithm section.
            if (LinkPageInputs != null) LinkPageInputs.Save(!FlagAlgorithm);
        }

        #region Pages

        public FunctionManagerPageViewModel PageOptions
        {
            get { return _PageOptions; }
            set
            {
                if (Equals(_PageOptions, value))
                    return;

                _PageOptions = value;
                OnPropertyChanged("PageOptions");
            }
        }

        public FunctionManagerPageViewModel PageTemperatureZoneSignals
        {
            get { return _PageTemperatureZoneSignals; }
            set
            {
                if (Equals(_PageTemperatureZoneSignals, value))
                    return;

                _PageTemperatureZoneSignals = value;
                OnPropertyChanged("PageTemperatureZoneSignals");
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get { return _PageCommandSignals; }
            set
            {
                if (Equals(_PageCommandSignals, value))
                    return;

                _PageCommandSignals = value;
                OnPropertyChanged("PageCommandSignals");
            }
        }

        public FunctionManagerPageViewModel PageOutputSignals
        {
            get { return _PageOutputSignals; }
            set
            {
                if (Equals(_PageOutputSignals, value))
                    return;

                _PageOutputSignals = value;
                OnPropertyChanged("PageOutputSignals");
            }
        }

        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get { return _PageFeedbackSignals; }
            set
            {
                if (Equals(_PageFeedbackSignals, value))
                    return;

                _PageFeedbackSignals = value;
                OnPropertyChanged("PageFeedbackSignals");
            }
        }

        public FunctionManagerPageViewModel PageTemperatureSignals
        {
            get { return _PageTemperatureSignals; }
            set
            {
                if (Equals(_PageTemperatureSignals, value))
                    return;

                _PageTemperatureSignals = value;
                OnPropertyChanged("PageTemperatureSignals");
            }
        }

        #endregion

        #region LinkPages

        public LinkPageViewModel LinkPageCommands
        {
            get { return _LinkPageCommands; }
            set
            {
                if (Equals(_LinkPageCommands, value))
                    return;

                _LinkPageCommands = value;
                OnPropertyChanged("LinkPageCommands");
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get { return _LinkPageFeedbacks; }
            set
            {
                if (Equals(_LinkPageFeedbacks, value))
                    return;

                _LinkPageFeedbacks = value;
                OnPropertyChanged("LinkPageFeedbacks");
            }
        }

        public LinkOutputsViewModel LinkPageOutputs
        {
            get { return _LinkPageOutputs; }
            set
            {
                if (Equals(_LinkPageOutputs, value))
                    return;

                _LinkPageOutputs = value;
                OnPropertyChanged("LinkPageOutputs");
            }
        }

        public LinkPageViewModel LinkPageInputs
        {
            get { return _LinkPageInputs; }
            set
            {
                if (Equals(_LinkPageInputs, value))
                    return;

                _LinkPageInputs = value;
                OnPropertyChanged("LinkPageInputs");
            }
        }

        public LinkTemperatureZonesViewModel LinkPageTemperatureZones
        {
            get { return _LinkPageTemperatureZones; }
            set
            {
                if (Equals(_LinkPageTemperatureZones, value))
                    return;

                _LinkPageTemperatureZones = value;
                OnPropertyChanged("LinkPageTemperatureZones");
            }
        }

        /// <summary>
        /// Unbinds every link page that was created, skipping any that are null.
        /// </summary>
        protected override void OnDisposePages()
        {
            if (LinkPageCommands != null) LinkPageCommands.Unbind();
            if (LinkPageFeedbacks != null) LinkPageFeedbacks.Unbind();
            if (LinkPageOutputs != null) LinkPageOutputs.Unbind();
            if (LinkPageInputs != null) LinkPageInputs.Unbind();
            if (LinkPageTemperatureZones != null) LinkPageTemperatureZones.Unbind();
        }

        #endregion
    }
}
