/*
 * Drives the page that links a smart-light function to output signals and shows the settings panel
 * for the dimmer family those outputs belong to. The function's work mode flags are read on
 * reload. They decide which signals are offered as rows and which output types a row may take. The
 * first checked row then fixes the module family, which narrows the list, picks the settings panel
 * to show and caps how many signals may be linked. On save, the checked rows become output-type
 * links in the local group, and the selected module's settings view model writes into the function
 * together with the module name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Dali2;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.DaliT8;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Smart;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Smart10V;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Widup;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs
{
    /// <summary>
    /// View model for the output-link page; the two module strings, the flags and the row
    /// collections below are shared state that reload, list update and save read in turn.
    /// </summary>
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        #region private

        /// <summary>
        /// Counts completed reloads; while it is 0, the stored links are read from the local group
        /// instead of keeping the rows checked on screen.
        /// </summary>
        private int _reloadCount = 0;
        /// <summary>
        /// Signal family used to build the row list, such as "OutDigitalRele", "DimmerDaliT8" or
        /// "Undefined"; OnSave writes it into the function's module info.
        /// </summary>
        private string _module = "Undefined";
        /// <summary>
        /// Module whose settings panel is shown and whose view model OnSave calls; it is set only
        /// by LoadModuleInfo.
        /// </summary>
        private string _moduleSelected = "Undefined";
        /// <summary>
        /// Work mode flags cast from the dynamic settings on each reload; every list and visibility
        /// decision below tests them.
        /// </summary>
        private SmartLightEnum.CfgFlagEnum _cfgFlag;
        private LinkPageViewModelRow _linkSelected = null;

        /// <summary>
        /// Output type keys shown to each row, rebuilt on each reload from the zone flags.
        /// </summary>
        private IDictionary<int, string> _outputTypeList;
        private bool _outputTypeVisible = false;
        private bool _invertedVisible = false;
        private bool _enableCopySettings = false;

        private Visibility _dimmerSmartVisibility = Visibility.Collapsed;
        private Visibility _dimmerSmart10VVisibility = Visibility.Collapsed;
        private Visibility _dimmerDaliT8Visibility = Visibility.Collapsed;
        private Visibility _dimmerDali2Visibility = Visibility.Collapsed;
        private Visibility _dimmerWidupVisibility = Visibility.Collapsed;

        /// <summary>
        /// Per-family settings view models, created on first need in LoadModuleInfo and kept
        /// afterwards, so switching family leaves the earlier instance in place.
        /// </summary>
        private ModuleDataSmartViewModel _moduleDataSmart;
        private ModuleDataSmart10VViewModel _moduleDataSmart10V;
        private ModuleDataWidupViewModel _moduleDataWidup;
        private ModuleDataDaliT8ViewModel _moduleDataDaliT8;
        private ModuleDataDali2ViewModel _moduleDataDali2;
        #endregion

        #region public

        /// <summary>
        /// Starts with an empty output type list and a hidden output type column; both are filled
        /// by the first reload.
        /// </summary>
        public LinkPageViewModel(FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions localGroup,
                                 FENTATIA.Model.Core.Functions.LocalGroup.LocalGroupSignals signalGroup,
                                 FunctionManagerBaseViewModel fmvm,
                                 bool showLocal = true,
                                 bool showGlobal = true) : base(localGroup, signalGroup, fmvm, showLocal, showGlobal)
        {
            OutputTypeList = new Dictionary<int, string>();
            OutputTypeVisible = false;
        }

        /// <summary>
        /// Every row on this page is a LinkPageViewModelRow, so the casts in the load and save
        /// hooks rely on this factory.
        /// </summary>
        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        /// <summary>
        /// Copies output type and inversion from a stored link into the row; a link of any other
        /// type leaves Link null and the row's values unchanged.
        /// </summary>
        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            row.Link = link as LinkOutputType;
            if (row.Link != null)
            {
                row.OutputType = row.Link.OutputType;
                row.Inverted = row.Link.Inverted;
            }
        }

        /// <summary>
        /// Builds or updates the row's LinkOutputType, keyed by the signal's UId, and hands it to
        /// the local group's link collection.
        /// </summary>
        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // A row checked on screen has no stored link yet, so a new one is made here.
            if (row.Link == null)
                row.Link = new LinkOutputType();

            row.Link.OutputType = row.OutputType;
            row.Link.Inverted = row.Inverted;
            row.Link.Id = row.Signal.UId;

            LocalGroup.AddToLinks(row.Link);
        }

        /// <summary>
        /// Only a FnSmartLight can take module data; other function types save nothing here.
        /// </summary>
        protected override void OnSave()
        {
            if (!(Fun is FnSmartLight fun))
                return;

            // The case follows the panel chosen by LoadModuleInfo, while the stored module name is
            // the listing family in _module. With "Undefined", or any unlisted value, neither the
            // settings nor the module name is written. When the matching view model is null, the
            // settings save is skipped but the module name is still written.
            switch (_moduleSelected)
            {
                case "DimmerSmart":
                      ModuleDataSmart?.Save(fun);
                      fun.ModuleInfo.Module.Value = _module;
                      break;

                case "Dimmer10V":
                      ModuleDataSmart10V?.Save(fun);
                      fun.ModuleInfo.Module.Value = _module;
                      break;

                case "DimmerWidup":
                      ModuleDataWidup?.Save(fun);
                      fun.ModuleInfo.Module.Value = _module;
                      break;

                case "DimmerDaliT8":
                      ModuleDataDaliT8?.Save(fun);
                      fun.ModuleInfo.Module.Value = _module;
                      break;

                case "DimmerDali2":
                      ModuleDataDali2?.Save(fun);
                      fun.ModuleInfo.Module.Value = _module;
                      break;
            }
        }

        /// <summary>
        /// Reload needs both a FnSmartLight and its smart-light dynamic settings; without them the
        /// flags and rows keep their earlier state.
        /// </summary>
        protected override void OnReloadViewModel()
        {
            if(!(Fun is FnSmartLight fn))
                return;

            if(!(fn.GetDynamicSettings() is DynamicSettingsSmartLight cfg))
                return;

            _cfgFlag = (SmartLightEnum.CfgFlagEnum)cfg.WorkMode;
            UpdateAvailableOuputs();
            // The count rises only after the rebuild, so the first rebuild still sees 0 and loads
            // the stored links.
            _reloadCount++;
        }

        /// <summary>
        /// Equals on a dictionary compares references, so assigning the freshly built list in
        /// UpdateAvailableOuputs always raises the change.
        /// </summary>
        public IDictionary<int, string> OutputTypeList
        {
            get { return _outputTypeList; }
            set
            {
                if (Equals(_outputTypeList, value)) return;
                _outputTypeList = value;
                OnPropertyChanged("OutputTypeList");
            }
        }

        public bool OutputTypeVisible
        {
            get { return _outputTypeVisible; }
            set
            {
                if (_outputTypeVisible == value) return;
                _outputTypeVisible = value;
                OnPropertyChanged("OutputTypeVisible");
            }
        }

        public bool InvertedVisible
        {
            get { return _invertedVisible; }
            set
            {
                if (_invertedVisible == value) return;
                _invertedVisible = value;
                OnPropertyChanged("InvertedVisible");
            }
        }

        /// <summary>
        /// Rebuilds the rows for the current flags, sets the output type choices and restores which
        /// rows are checked, then refreshes the bound lists.
        /// </summary>
        private void UpdateAvailableOuputs()
        {
            DisableUpdate = true;
            // Snapshot of the checked rows taken before the rebuild, so their choices can be
            // reapplied to the rows that follow.
            var selectedRows = RowsList.Where(o => o.Signal != null && o.Checked).ToList();

            BuildAvailableSignalList();

            // Digital outputs show the inversion column instead of output types.
            InvertedVisible = _cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.IsDigitalOut);
            OutputTypeVisible = !InvertedVisible;

            // Example: with Intensity2Zone set and Intensity3Zone clear, the list is {0: Main, 1:
            // Slave 1} and the column is shown. With neither flag set, only Main is offered and
            // the column is hidden. Intensity3Zone is tested first, so it wins when both flags are
            // set.
            IDictionary <int, string> outputTypeList = new Dictionary<int, string>();
            if (_cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity3Zone))
            {
                outputTypeList.Add(0, "Main");
                outputTypeList.Add(1, "Slave 1");
                outputTypeList.Add(2, "Slave 2");
                OutputTypeVisible = true;
            }

            else if (_cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity2Zone))
            {
                outputTypeList.Add(0, "Main");
                outputTypeList.Add(1, "Slave 1");
                OutputTypeVisible = true;
            }

            else
            {
                outputTypeList.Add(0, "Main");
                OutputTypeVisible = false;
            }

            OutputTypeList = outputTypeList;

            // First load: checked state comes from the links stored in the local group. A stored
            // link whose signal is not among the rebuilt rows is left out of LinkedList.
            if (_reloadCount == 0)
            {
                LinkedList.Clear();
                LocalGroup.LoadLinks();
                foreach (var link in LocalGroup.LinksList)
                {
                    if (link != null)
                    {
                        var row = Rows.FirstOrDefault(o => o.Id == link.Id);
                        if (row != null)
                        {
                            row.Checked = true;
                            LoadRow(row, link);
                            LinkedList.Add(row);
                        }
                    }
                }
            }
            else
            {
                // Later reloads carry each checked row's output type over to the row with the same
                // Id; a type the new list lacks steps down.
                foreach (var row in selectedRows)
                {
                    if (!(row is LinkPageViewModelRow rowSel))
                        continue;

                    var rowCurr = Rows.FirstOrDefault(o => o.Id == row.Id) as LinkPageViewModelRow;

                    if (rowCurr == null)
                        continue;

                    rowCurr.Checked = true;
                    rowCurr.OutputType = rowSel.OutputType;

                    if (OutputTypeList.ContainsKey(rowCurr.OutputType))
                        continue;

                    // Example: with only Main offered, type 2 becomes 1 and then 0; with Main and
                    // Slave 1 offered, type 2 becomes 1 and stops there.
                    if (rowCurr.OutputType == 2)
                        rowCurr.OutputType = 1;

                    if (!OutputTypeList.ContainsKey(rowCurr.OutputType) && rowCurr.OutputType == 1)
                        rowCurr.OutputType = 0;
                }
            }

            ToggleExpander = LocalGroup.ShowSignals.Value;

            // RowsList is refilled from Rows, and LinkedList from the checked rows, while updates
            // are held back; UpdateList runs only after DisableUpdate is cleared.
            DisableUpdate = true;
            RowsList.IsNotificationEnabled = false;
            RowsList.Clear();
            RowsList.AddRange(Rows);
            LinkedList.Clear();
            LinkedList.AddRange(RowsList.Where(o => o.Checked));
            DisableUpdate = false;
            UpdateList();
        }
        /// <summary>
        /// Picks the listing family: non-dimmer mode means the relay family, DaliT8 mode means
        /// DaliT8, and otherwise the modality of the first checked row. The rows are rebuilt only
        /// when the family changes, then the module panel is refreshed.
        /// </summary>
        protected override void OnUpdateList()
        {
            // This branch tests IsDimmerOut, while BuildAvailableSignalList tests IsDigitalOut.
            // With neither flag set, this branch sets "OutDigitalRele" but the rebuild goes on to
            // the dimmer families.
            if (!_cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.IsDimmerOut))
            {
                if(_module != "OutDigitalRele")
                {
                    _module = "OutDigitalRele";
                    BuildAvailableSignalList();
                    RowsList.Clear();
                    RowsList.AddRange(Rows);
                }
            }
            else if (_cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.DaliT8))
            {
                if (_module != "DimmerDaliT8")
                {
                    _module = "DimmerDaliT8";
                    BuildAvailableSignalList();
                    RowsList.Clear();
                    RowsList.AddRange(Rows);
                }
            }
            else
            {
                // Checking a first row narrows the list to that row's family. A modality with no
                // case in BuildAvailableSignalList, such as "DimmerDaliT8Tc", falls to its default
                // branch, which lists every dimmer family and sets _module back to "Undefined".
                LinkPageViewModelRowBase rowmod = RowsList.FirstOrDefault(o => o.Signal != null && o.Checked);
                if (rowmod != null)
                {
                    if (_module != rowmod.Signal.GetSignalModality())
                    {
                        _module = rowmod.Signal.GetSignalModality();
                        BuildAvailableSignalList();
                        RowsList.Clear();
                        RowsList.AddRange(Rows);
                    }
                }
                else
                {
                    // Once no row is checked, the family returns to "Undefined" so that every
                    // dimmer family is offered again.
                    if(_module != "Undefined")
                    {
                        _module = "Undefined";
                        BuildAvailableSignalList();
                        RowsList.Clear();
                        RowsList.AddRange(Rows);
                    }
                }
            }

            LoadModuleInfo();
        }

        /// <summary>
        /// Collects the candidate signals for the current flags and family, then refills Rows.
        /// Existing rows are reused by UId, so their checked state and output type carry over.
        /// </summary>
        private void BuildAvailableSignalList()
        {
            List<ISignal> sigList = new List<ISignal>();
            

            // Digital mode offers relay, LED, siren and buzzer outputs and fixes the family to
            // "OutDigitalRele", whatever it was before.
            if (_cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.IsDigitalOut))
            {
                sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "OutDigitalRele").ToList());
                sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "OutDigitalLed").ToList());
                sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "OutDigitalSiren").ToList());
                sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "OutDigitalBuzzer").ToList());
                _module = "OutDigitalRele";
            }
            else if (_cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.DaliT8))
            {
                sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDaliT8Tc").ToList());
                sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDali2Tc").ToList());
                _module = "DimmerDaliT8";
            }
            else
            {
                // In dimmer mode the current family limits the list; the DALI families also take
                // their Tc variants.
                switch (_module)
                {
                    case "DimmerDaliT8":
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDaliT8").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDaliT8Tc").ToList());
                        break;

                    case "DimmerDali2":
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDali2").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDali2Tc").ToList());
                        break;

                    case "DimmerSmart":
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerSmart").ToList());
                        break;

                    case "DimmerWidup":
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerWidup").ToList());
                        break;

                    case "Dimmer10V":
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "Dimmer10V").ToList());
                        break;

                    // With no known family, every dimmer modality is offered and the family is
                    // reset to "Undefined".
                    default:
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() ==  "DimmerDaliT8").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDaliT8Tc").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDali2").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerDali2Tc").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerSmart").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "Dimmer10V").ToList());
                        sigList.AddRange(Project.GetAllSignals().Where(o => o.GetSignalModality() == "DimmerWidup").ToList());
                        _module = "Undefined";
                        break;
                }
            }

            // Rows is emptied here, while RowsList still holds the previous rows and is searched
            // below for reuse.
            Rows.Clear();

            foreach(var iSig in sigList)
            {
                // Signals without a provider, those the function itself provides, and those not
                // marked Visible are left out of the rows.
                if(iSig.Provider != null && Fun != null)
                {
                    if (iSig.Provider.UId != Fun.RawFunction.UId)
                    {
                        if (iSig.Visibility == Visibilities.Visible)
                        {
                            var row = RowsList.FirstOrDefault(o => o.Id == iSig.UId);
                            if (row == null)
                                row = CreateRow(iSig, 0, OptionFamilies.Signal_Dimmer);
                            Rows.Add(row);
                            // Each kept row is also registered under its location and provider
                            // parent rows.
                            AddParentRowLocation(row);
                            AddParentRowProvider(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the settings panel and the link cap from the first checked row. It creates the
        /// matching view model if needed and, for the DALI kinds, loads it from the signal or
        /// group.
        /// </summary>
        private void LoadModuleInfo()
        {
            if (!(Fun is FnSmartLight fn))
                return;

            if (!(fn.GetDynamicSettings() is DynamicSettingsSmartLight cfg))
                return;

            // The cap starts at 50 on each call, and it keeps that value for the Smart, 10V, Widup
            // and unmatched cases and when no row is checked.
            SignalGroup.SignalNumberMax = 50;
            
            var row = RowsList.FirstOrDefault(o => o.Checked);

            // With nothing checked, every panel is collapsed and _moduleSelected keeps its earlier
            // value.
            if (row == null)
            {
                ModuleVisibilityCollapse();
                return;
            }

            // The DALI kinds are told apart by the advanced property type. Each DALI signal or
            // DaliT8 group caps links at the zone count: 3 for Intensity3Zone, 2 for
            // Intensity2Zone, else 1.
            var signal = row.Signal.GetSignalAdvanceProperty();

            // The signal's advanced property decides between Dali2 and DaliT8. Smart, 10V and
            // Widup are told apart by the signal modality the outputs are listed by.
            if (signal is Dali2GearSig)
            {
                if (ModuleDataDali2 == null)
                {
                    ModuleDataDali2 = new ModuleDataDali2ViewModel(fn);
                }
                _moduleSelected = "DimmerDali2";
                ModuleDataDali2.LoadFromSignal(row.Signal);

                SmartLightEnum.CfgFlagEnum flag = (SmartLightEnum.CfgFlagEnum)cfg.WorkMode;
                if (flag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity3Zone))
                    SignalGroup.SignalNumberMax = 3;
                else if (flag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity2Zone))
                    SignalGroup.SignalNumberMax = 2;
                else
                    SignalGroup.SignalNumberMax = 1;
            }
            else if(signal is Dali2GearGrp iDiG)
            {
                if (ModuleDataDali2 == null)
                {
                    ModuleDataDali2 = new ModuleDataDali2ViewModel(fn);
                }
                _moduleSelected = "DimmerDali2";
                ModuleDataDali2.LoadFromGroup(iDiG);

                if (((SmartLightEnum.CfgFlagEnum)cfg.WorkMode).HasFlag(SmartLightEnum.CfgFlagEnum.Intensity3Zone))
                    SignalGroup.SignalNumberMax = 3;
                else
                    SignalGroup.SignalNumberMax = 3;
            }
            else if (signal is DaliT8Group iDiT)
            {
                if (ModuleDataDaliT8 == null)
                {
                    ModuleDataDaliT8 = new ModuleDataDaliT8ViewModel(fn);
                }
                _moduleSelected = "DimmerDaliT8";
                ModuleDataDaliT8.LoadFromGroup(iDiT, Fun);

                SmartLightEnum.CfgFlagEnum flag = (SmartLightEnum.CfgFlagEnum)cfg.WorkMode;
                if (flag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity3Zone))
                    SignalGroup.SignalNumberMax = 3;
                else if (flag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity2Zone))
                    SignalGroup.SignalNumberMax = 2;
                else
                    SignalGroup.SignalNumberMax = 1;
            }
            else if (signal is DaliT8Signal iDi)
            {
                if (ModuleDataDaliT8 == null)
                {
                    ModuleDataDaliT8 = new ModuleDataDaliT8ViewModel(fn);
                }
                _moduleSelected = "DimmerDaliT8";
                ModuleDataDaliT8.LoadFromSignal(iDi, Fun);

                SmartLightEnum.CfgFlagEnum flag = (SmartLightEnum.CfgFlagEnum)cfg.WorkMode;
                if (flag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity3Zone))
                    SignalGroup.SignalNumberMax = 3;
                else if (flag.HasFlag(SmartLightEnum.CfgFlagEnum.Intensity2Zone))
                    SignalGroup.SignalNumberMax = 2;
                else
                    SignalGroup.SignalNumberMax = 1;
            }
            else if(row.Signal.GetSignalModality() == "DimmerSmart")
            {
                if (ModuleDataSmart == null)
                {
                    ModuleDataSmart = new ModuleDataSmartViewModel(fn);
                }
                _moduleSelected = "DimmerSmart";
            }
            else if (row.Signal.GetSignalModality() == "Dimmer10V")
            {
                if (ModuleDataSmart10V == null)
                {
                    ModuleDataSmart10V = new ModuleDataSmart10VViewModel(fn);
                }
                _moduleSelected = "Dimmer10V";
            }
            else if (row.Signal.GetSignalModality() == "DimmerWidup")
            {
                if (ModuleDataWidup == null)
                {
                    ModuleDataWidup = new ModuleDataWidupViewModel(fn);
                }
                _moduleSelected = "DimmerWidup";
            }
            else
            {
                _moduleSelected = "Undefined";
            }

            // Runs after _moduleSelected is set, so exactly one panel, or none for "Undefined", is
            // made visible.
            ModuleVisibilityDimmer();
        }

        /// <summary>
        /// Selecting a row whose signal is a Dali2 gear group reloads the Dali2 panel from that
        /// group, provided the Dali2 view model already exists.
        /// </summary>
        public LinkPageViewModelRow LinkSelected
        {
            get { return _linkSelected; }
            set
            {
                if (_linkSelected != value)
                {
                    _linkSelected = value;
                    OnPropertyChanged("LinkSelected");

                    if (LinkSelected != null)
                    {
                        // A selected row is assumed to carry a Signal; its advanced property
                        // decides whether the Dali2 panel reloads.
                        if (LinkSelected.Signal.GetSignalAdvanceProperty() is Dali2GearGrp group)
                        {
                            if (ModuleDataDali2 != null)
                            {
                                ModuleDataDali2.LoadFromGroup(group);
                            }
                        }
                    }
                }
            }
        }

        public bool EnableCopySettings
        {
            get { return _enableCopySettings; }
            set
            {
                if (_enableCopySettings == value)
                    return;
                _enableCopySettings = value;
                OnPropertyChanged("EnableCopySettings");
            }
        }

        /// <summary>
        /// Panel commands are accepted and ignored on this page.
        /// </summary>
        protected override void OnPanelCommand(string cmd)
        {
           
        }

        /// <summary>
        /// The five visibility properties below are bound to the module panels;
        /// ModuleVisibilityDimmer sets them so that at most one is Visible.
        /// </summary>
        public Visibility DimmerSmartVisibility
        {
            get { return _dimmerSmartVisibility; }
            set
            {
                if (_dimmerSmartVisibility == value) 
                    return;
                _dimmerSmartVisibility = value;
                OnPropertyChanged("DimmerSmartVisibility");
            }
        }

        public Visibility DimmerSmart10VVisibility
        {
            get { return _dimmerSmart10VVisibility; }
            set
            {
                if (_dimmerSmart10VVisibility == value)
                    return;
                _dimmerSmart10VVisibility = value;
                OnPropertyChanged("DimmerSmart10VVisibility");
            }
        }

        public Visibility DimmerDaliT8Visibility
        {
            get { return _dimmerDaliT8Visibility; }
            set
            {
                if (_dimmerDaliT8Visibility == value)
                    return;
                _dimmerDaliT8Visibility = value;
                OnPropertyChanged("DimmerDaliT8Visibility");
            }
        }

        public Visibility DimmerDali2Visibility
        {
            get { return _dimmerDali2Visibility; }
            set
            {
                if (_dimmerDali2Visibility == value)
                    return;
                _dimmerDali2Visibility = value;
                OnPropertyChanged("DimmerDali2Visibility");
            }
        }

        public Visibility DimmerWidupVisibility
        {
            get { return _dimmerWidupVisibility; }
            set
            {
                if (_dimmerWidupVisibility == value)
                    return;
                _dimmerWidupVisibility = value;
                OnPropertyChanged("DimmerWidupVisibility");
            }
        }

     

        /// <summary>
        /// Hides every module panel; used when no row is checked.
        /// </summary>
        private void ModuleVisibilityCollapse()
        {
            DimmerSmartVisibility = Visibility.Collapsed;
            DimmerSmart10VVisibility = Visibility.Collapsed;
            DimmerDaliT8Visibility = Visibility.Collapsed;
            DimmerWidupVisibility = Visibility.Collapsed;
            DimmerDali2Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Maps _moduleSelected to its panel; any value without a case, "Undefined" included, hides
        /// all panels, as ModuleVisibilityCollapse does.
        /// </summary>
        private void ModuleVisibilityDimmer()
        {
            switch (_moduleSelected)
            {
                case "DimmerSmart":
                      DimmerSmartVisibility = Visibility.Visible;
                      DimmerSmart10VVisibility = Visibility.Collapsed;
                      DimmerDaliT8Visibility = Visibility.Collapsed;
                      DimmerWidupVisibility = Visibility.Collapsed;
                      DimmerDali2Visibility = Visibility.Collapsed;
                      break;

                case "Dimmer10V":
                      DimmerSmartVisibility = Visibility.Collapsed;
                      DimmerSmart10VVisibility = Visibility.Visible;
                      DimmerWidupVisibility = Visibility.Collapsed;
                      DimmerDaliT8Visibility = Visibility.Collapsed;
                      DimmerDali2Visibility = Visibility.Collapsed;
                      break;

                case "DimmerWidup":
                      DimmerSmartVisibility = Visibility.Collapsed;
                      DimmerSmart10VVisibility = Visibility.Collapsed;
                      DimmerWidupVisibility = Visibility.Visible;
                      DimmerDaliT8Visibility = Visibility.Collapsed;
                      DimmerDali2Visibility = Visibility.Collapsed;
                      break;

                case "DimmerDaliT8":
                      DimmerSmartVisibility = Visibility.Collapsed;
                      DimmerSmart10VVisibility = Visibility.Collapsed;
                      DimmerWidupVisibility = Visibility.Collapsed;
                      DimmerDaliT8Visibility = Visibility.Visible;
                      DimmerDali2Visibility = Visibility.Collapsed;
                      break;

                case "DimmerDali2":
                     DimmerSmartVisibility = Visibility.Collapsed;
                     DimmerSmart10VVisibility = Visibility.Collapsed;
                     DimmerWidupVisibility = Visibility.Collapsed;
                     DimmerDaliT8Visibility = Visibility.Collapsed;
                     DimmerDali2Visibility = Visibility.Visible;
                      break;

                default:
                    DimmerSmartVisibility = Visibility.Collapsed;
                    DimmerSmart10VVisibility = Visibility.Collapsed;
                    DimmerDaliT8Visibility = Visibility.Collapsed;
                    DimmerWidupVisibility = Visibility.Collapsed;
                    DimmerDali2Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// The settings view models are exposed for binding; each raises a change only when a
        /// different instance is assigned.
        /// </summary>
        public ModuleDataSmartViewModel ModuleDataSmart
        {
            get { return _moduleDataSmart; }
            set
            {
                if (Equals(_moduleDataSmart, value)) 
                    return;
                _moduleDataSmart = value;
                OnPropertyChanged("ModuleDataSmart");
            }
        }

        public ModuleDataSmart10VViewModel ModuleDataSmart10V
        {
            get { return _moduleDataSmart10V; }
            set
            {
                if (Equals(_moduleDataSmart10V, value)) 
                    return;
                _moduleDataSmart10V = value;
                OnPropertyChanged("ModuleDataSmart10V");
            }
        }

        public ModuleDataWidupViewModel ModuleDataWidup
        {
            get { return _moduleDataWidup; }
            set
            {
                if (Equals(_moduleDataWidup, value)) 
                    return;
                _moduleDataWidup = value;
                OnPropertyChanged("ModuleDataWidup");
            }
        }

        public ModuleDataDaliT8ViewModel ModuleDataDaliT8
        {
            get { return _moduleDataDaliT8; }
            set
            {
                if (Equals(_moduleDataDaliT8, value)) 
                    return;
                _moduleDataDaliT8 = value;
                OnPropertyChanged("ModuleDataDaliT8");
            }
        }
        public ModuleDataDali2ViewModel ModuleDataDali2
        {
            get { return _moduleDataDali2; }
            set
            {
                if (Equals(_moduleDataDali2, value))
                    return;
                _moduleDataDali2 = value;
                OnPropertyChanged("ModuleDataDali2");
            }
        }
        #endregion

    }
}
