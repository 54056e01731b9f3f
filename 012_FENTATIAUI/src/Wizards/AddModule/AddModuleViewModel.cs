/*
 * Backs the add-module wizard. It holds one module, either built from a part number and location
 * or passed in, and exposes that module's name, three address bytes, location and network to the
 * wizard pages. It also wraps the module's input, output and diagnostic signals in collection
 * views, once. The module is the shared state: most properties read and write it directly, which
 * is why replacing it raises change notifications for all of them. The network is resolved lazily
 * in the SelectedNetwork getter from the modality, the last selected sub-master and the filtered
 * AvailableNetworks list, and setting it moves the module between networks. On confirm, the
 * instance count and network go into AdditionaInfo; on cancel, a Simple Dupline module releases
 * its default fast IO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddModule
{
    public class AddModuleViewModel : AddLocalizableViewModel
    {
        /// <summary>
        /// These bounds, 0x00 and 0xFF, match the range Convert.ToByte accepts in the MacA, MacB
        /// and MacC setters.
        /// </summary>
        private const int MAC_LOWER = 0x00;
        private const int MAC_UPPER = 0xFF;
        /// <summary>
        /// Guards SetupSignals so the signal views are built only on the first call.
        /// </summary>
        private bool m_AlreadySetupDone;
        private ICollectionView m_InputSignals;
        private ICollectionView m_OutputSignals;
        private ICollectionView m_DiagnosticSignals;
        private int m_HowManyInstaces;
        private IModule m_Module;
        private bool m_IsMultiAddClicked;
        private Step10_ViewModel.ModuleListItem m_Selection;
        private UWPSignalGridRowSignalViewModel _inSignal;
        private UWPSignalGridRowSignalViewModel _outSignal;
        /// <summary>
        /// The apply-to-all flags are nullable, so a third, unset state can be held; SetupSignals
        /// sets both to true.
        /// </summary>
        private bool? _isInputApplyToAll;
        private bool? _isOutputApplyToAll;
        /// <summary>
        /// Holds the network name; the text "Undefined" marks it as not yet resolved, and the
        /// SelectedNetwork getter replaces it on first read.
        /// </summary>
        private string _network;
        /// <summary>
        /// Filled by the diagnostics page with the UId of the selected network's sub-master when
        /// the module is wireless.
        /// </summary>
        private int? _wirelessParentId;
        /// <summary>
        /// Set only by the part-number constructor; the constructor that receives an existing
        /// module leaves it null.
        /// </summary>
        private ILocation _locationForModule;

        /// <summary>
        /// A part number of "NONE" skips building a module, so Module stays null and no signal
        /// views exist. Any property that reads Module would then fail until a module is assigned.
        /// Close and Next start disabled here, unlike the other constructor.
        /// </summary>
        public AddModuleViewModel(string partNumber, ILocation location, Modalities modality = Modalities.Normal)
        {
            _network = "Undefined";
            Modality = modality;
            AlreadySetupDone = false;
            LocationForModule = location;

            if (partNumber != "NONE")
            {
                // The factory builds a fresh module for the part number, with an empty second
                // argument and the given location.
                Module = FactoryMain.GetModule(new InstanceParameter(partNumber, string.Empty, location));
                SetupSignals();
            }

            CanClose = false;
            IsNextStepEnabled = false;
            HowManyInstaces = 1;
        }

        /// <summary>
        /// Wraps an existing module. SelectedLocation is assigned the module's own location, so its
        /// setter sees no change and raises nothing. Close and Next start enabled.
        /// </summary>
        public AddModuleViewModel(IModule theModule, Modalities modality = Modalities.Normal)
        {
            _network = "Undefined";
            Modality = modality;
            Module = theModule;
            this.SelectedLocation = Module.CurrentLocation;
            SetupSignals();
            CanClose = true;
            IsNextStepEnabled = true;
            HowManyInstaces = 1;
        }

        public bool AlreadySetupDone
        {
            get { return m_AlreadySetupDone; }
            set
            {
                if (m_AlreadySetupDone == value)
                {
                    return;
                }

                m_AlreadySetupDone = value;
                OnPropertyChanged("AlreadySetupDone");
            }
        }

        /// <summary>
        /// In Normal modality the network combo is always enabled. Otherwise it depends on the
        /// module's family: LoRa gives false; Flex, V3, SimpleDupline and AC130 give true; any
        /// other family falls through to false. Outside Normal modality this needs a non-null
        /// Module.
        /// </summary>
        public bool EnableComboNetwork
        {
            get
            {
                if (Modality == Modalities.Normal)
                {
                    return true;
                }
                else
                {
                    if (Module.NetFamily == NetworkFamilies.LoRa)
                    {
                        return false;
                    }
                    else if (Module.NetFamily == NetworkFamilies.Flex || Module.NetFamily == NetworkFamilies.V3 ||
                        Module.NetFamily == NetworkFamilies.SimpleDupline || Module.NetFamily == NetworkFamilies.AC130)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// For each of the three directions, every provided signal is wrapped in a row view model
        /// and the list is exposed through its default collection view, positioned on the first
        /// row. The input and output selections take that first row.
        /// </summary>
        internal void SetupSignals()
        {
            if (!AlreadySetupDone)
            {
                var signalList = new List<UWPSignalGridRowSignalViewModel>();
                foreach (ISignal signal in Module.ProvidedSignals[SignalDirections.Input])
                {
                    signalList.Add(new UWPSignalGridRowSignalViewModel(signal));
                }

                // A view over an empty list has no current item, so the selected signal becomes
                // null rather than throwing.
                InputSignals = CollectionViewSource.GetDefaultView(signalList);
                InputSignals.MoveCurrentToFirst();
                SelectedInputSignal = InputSignals.CurrentItem as UWPSignalGridRowSignalViewModel;
                IsInputApplyToAll = true;

                var sigList = new List<UWPSignalGridRowSignalViewModel>();
                foreach (ISignal signal in Module.ProvidedSignals[SignalDirections.Output])
                {
                    sigList.Add(new UWPSignalGridRowSignalViewModel(signal));
                }

                OutputSignals = CollectionViewSource.GetDefaultView(sigList);
                OutputSignals.MoveCurrentToFirst();
                SelectedOutputSignal = OutputSignals.CurrentItem as UWPSignalGridRowSignalViewModel;
                IsOutputApplyToAll = true;

                var diagList = new List<UWPSignalGridRowSignalViewModel>();
                foreach (ISignal signal in Module.ProvidedSignals[SignalDirections.Diagnostic])
                {
                    diagList.Add(new UWPSignalGridRowSignalViewModel(signal));
                }

                DiagnosticSignals = CollectionViewSource.GetDefaultView(diagList);
                DiagnosticSignals.MoveCurrentToFirst();
                // The diagnostics view keeps its own current item; the output selection is left
                // as set above.
                IsOutputApplyToAll = true;

                // Set last; once true, later calls return at once, so the views keep the signals
                // of the module present at the first call.
                AlreadySetupDone = true;
            }
        }

        public ICollectionView InputSignals
        {
            get { return m_InputSignals; }
            set
            {
                if (Equals(m_InputSignals, value))
                {
                    return;
                }

                m_InputSignals = value;
                OnPropertyChanged("InputSignals");
            }
        }

        public ICollectionView OutputSignals
        {
            get { return m_OutputSignals; }
            set
            {
                if (Equals(m_OutputSignals, value))
                {
                    return;
                }

                m_OutputSignals = value;
                OnPropertyChanged("OutputSignals");
            }
        }

        public ICollectionView DiagnosticSignals
        {
            get { return m_DiagnosticSignals; }
            set
            {
                if (Equals(m_DiagnosticSignals, value))
                {
                    return;
                }

                m_DiagnosticSignals = value;
                OnPropertyChanged("DiagnosticSignals");
            }
        }

        public int HowManyInstaces
        {
            get
            {
                return m_HowManyInstaces;
            }
            set
            {
                if (m_HowManyInstaces == value)
                {
                    return;
                }

                m_HowManyInstaces = value;
                OnPropertyChanged("HowManyInstaces");
            }
        }

        /// <summary>
        /// Name, the Mac bytes, the network properties and SelectedLocation all read through
        /// Module. That is why a new module raises a notification for each of them before Module
        /// itself.
        /// </summary>
        public IModule Module
        {
            get
            {
                return this.m_Module;
            }
            set
            {
                if (object.Equals(m_Module, value))
                {
                    return;
                }

                m_Module = value;

                this.OnPropertyChanged("EnableComboNetwork");
                this.OnPropertyChanged("Name");
                this.OnPropertyChanged("MacA");
                this.OnPropertyChanged("MacB");
                this.OnPropertyChanged("MacC");
                this.OnPropertyChanged("SelectedNetwork");
                this.OnPropertyChanged("NetworkAddressText");
                this.OnPropertyChanged("AvailableNetworks");
                this.OnPropertyChanged("SelectedLocation");
                this.OnPropertyChanged("Module");
            }
        }

        public bool IsMultiAddClicked
        {
            get
            {
                return m_IsMultiAddClicked;
            }
            set
            {
                if (m_IsMultiAddClicked == value)
                {
                    return;
                }
                m_IsMultiAddClicked = value;
                OnPropertyChanged("IsMultiAddClicked");
            }
        }

        /// <summary>
        /// Reads and writes straight through to Module, comparing ordinally so a change of letter
        /// case still counts as a change.
        /// </summary>
        public string Name
        {
            get
            {
                return Module.Name;
            }
            set
            {
                if (string.Equals(Name, value, StringComparison.Ordinal))
                {
                    return;
                }
                Module.Name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// MacA is the module's SinLow byte. Convert.ToByte throws OverflowException for values
        /// outside 0 to 255, such as 256 or -1, before the module is touched.
        /// </summary>
        public int MacA
        {
            get
            {
                return Module.SinLow;
            }
            set
            {
                if (MacA == value)
                {
                    return;
                }

                Module.SinLow = Convert.ToByte(value);
                OnPropertyChanged("MacA");
            }
        }

        /// <summary>
        /// MacB is the module's SinMed byte, with the same 0 to 255 limit as MacA.
        /// </summary>
        public int MacB
        {
            get
            {
                return Module.SinMed;
            }
            set
            {
                if (MacB == value)
                {
                    return;
                }

                Module.SinMed = Convert.ToByte(value);
                OnPropertyChanged("MacB");
            }
        }

        /// <summary>
        /// MacC is the module's SinHigh byte, with the same 0 to 255 limit as MacA.
        /// </summary>
        public int MacC
        {
            get
            {
                return Module.SinHigh;
            }
            set
            {
                if (MacC == value)
                {
                    return;
                }

                Module.SinHigh = Convert.ToByte(value);
                OnPropertyChanged("MacC");
            }
        }

        /// <summary>
        /// Derived from SelectedNetwork, so reading it can trigger that getter's lazy resolution
        /// and its writes to the module.
        /// </summary>
        public string NetworkAddressText
        {
            get
            {
                return SelectedNetwork.LocalizeNetwork();
            }
        }

        public Step10_ViewModel.ModuleListItem Selection
        {
            get
            {
                return m_Selection;
            }
            set
            {
                if (m_Selection == value)
                {
                    return;
                }

                m_Selection = value;
                OnPropertyChanged("Selection");
            }
        }

        public UWPSignalGridRowSignalViewModel SelectedInputSignal
        {
            get
            {
                return _inSignal;
            }
            set
            {
                if (Equals(_inSignal, value))
                {
                    return;
                }

                _inSignal = value;
                base.OnPropertyChanged();
            }
        }

        public UWPSignalGridRowSignalViewModel SelectedOutputSignal
        {
            get
            {
                return _outSignal;
            }
            set
            {
                if (Equals(_outSignal, value))
                {
                    return;
                }

                _outSignal = value;
                base.OnPropertyChanged();
            }
        }

        public bool? IsInputApplyToAll
        {
            get
            {
                return _isInputApplyToAll;
            }
            set
            {
                if (_isInputApplyToAll == value)
                {
                    return;
                }

                _isInputApplyToAll = value;
                base.OnPropertyChanged();
            }
        }

        public bool? IsOutputApplyToAll
        {
            get
            {
                return _isOutputApplyToAll;
            }
            set
            {
                if (_isOutputApplyToAll == value)
                {
                    return;
                }

                _isOutputApplyToAll = value;
                base.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The getter has side effects: besides resolving the name it can write the module's
        /// requested network and AdditionaInfo. Any other modality returns the stored value
        /// unchanged.
        /// </summary>
        public string SelectedNetwork
        {
            get
            {
                if (Modality == Modalities.Normal)
                {
                    if (_network == "Undefined")
                    {
                        // Stays empty unless the last selected element is a sub-master, in which
                        // case that sub-master's owned network is passed to the repository with
                        // the module's family.
                        string network = string.Empty;
                        var ctx = ContextHelper.GetInstance();
                        if (ctx.LastSelectedElement is IModuleSubMasterBase)
                        {
                            IModuleSubMasterBase subMaster = ctx.LastSelectedElement as IModuleSubMasterBase;
                            if (subMaster != null)
                            {
                                network = subMaster.OwnedNetwork;
                            }
                        }

                        _network = Model.Installation.Installation.GetInstance().NetRepos.GetFirstConfiguredNetwork(Module.NetFamily, network);

                        if (Module is IModuleSimpleDupline)
                        {
                            IModuleSimpleDupline sDupModule = Module as IModuleSimpleDupline;
                            sDupModule.UserRequestedNetwork = _network;
                        }
                    }
                    
                    // If the resolved name is not offered for this module, the first offered name
                    // is taken instead. When no network is offered at all, FirstOrDefault yields
                    // null.
                    if (_network != "Undefined" && !AvailableNetworks.ContainsKey(_network))
                    {
                        _network = AvailableNetworks.Keys.FirstOrDefault();
                    }

                    // Runs on every Normal read, so a Simple Dupline module's requested network
                    // follows any fallback made above.
                    if (Module is IModuleSimpleDupline)
                    {
                        IModuleSimpleDupline sDupModule = Module as IModuleSimpleDupline;
                        sDupModule.UserRequestedNetwork = _network;
                    }
                }
                else if (Modality == Modalities.Configuration)
                {
                    // In Configuration modality the name comes from the module itself and is
                    // recorded once as the requested network.
                    if (_network == "Undefined")
                    {
                        _network = ModuleExtensions.GetNetworkEnum(Module);
                        AdditionaInfo.RequestedNetwork = _network;
                    }
                }

                return _network;
            }
            // On a real change, the setter notifies the UI, records the choice in AdditionaInfo
            // and in a Simple Dupline module, then moves the module to the new network.
            set
            {
                if (_network != value)
                {
                    _network = value;
                    OnPropertyChanged("NetworkAddressText");
                    OnPropertyChanged("SelectedNetwork");
                    AdditionaInfo.RequestedNetwork = _network;

                    if (Module is IModuleSimpleDupline)
                    {
                        (Module as IModuleSimpleDupline).UserRequestedNetwork = _network;
                    }

                    // The module moves only when it has no network yet, or its current network's
                    // sub-master owns a different name. A missing sub-master makes the comparison
                    // against null, so the module is moved.
                    INetwork oldNetwork = Module.GetNetwork();
                    if (oldNetwork == null || _network != oldNetwork.SubMaster?.OwnedNetwork)
                    {
                        if (oldNetwork != null)
                        {
                            // Remove from the old network
                            oldNetwork.RemoveModule(Module);
                        }
                        // Add to the new one
                        Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(_network).AddModule(Module);
                    }
                }
            }
        }

        /// <summary>
        /// The first check already returns on equal values, so the inner check always passes.
        /// </summary>
        public int? WirelessParentId
        {
            get
            {
                return _wirelessParentId;
            }
            set
            {
                if (_wirelessParentId == value)
                {
                    return;
                }

                if (_wirelessParentId != value)
                {
                    _wirelessParentId = value;
                    OnPropertyChanged("WirelessParentId");
                }
            }
        }

        /// <summary>
        /// Builds a new dictionary on each read, mapping network name to localized text, from the
        /// configured networks of the module's family. A network whose sub-master has the first
        /// fixed part number is offered only to modules passing IsWiV1Module, whatever their kind.
        /// Car park modules and TCP/IP DCT drivers are offered only networks whose sub-master
        /// matches their own fixed part number. Every other module gets the remaining networks. A
        /// name repeated in the list would make Add throw.
        /// </summary>
        public IDictionary<string, string> AvailableNetworks
        {
            get
            {
                IList<string> networkList = null;
                if (Modality == Modalities.Normal)
                {
                    networkList = Model.Installation.Installation.GetInstance().NetRepos.GetAllConfiguredNetwork(Module.NetFamily);
                }
                else
                {
                    networkList = Model.Installation.Installation.GetInstance().NetRepos.GetAllConfiguredNetwork(Module.NetFamily);
                }

                IDictionary<string, string> availableNetworkList = new Dictionary<string, string>();
                foreach (string networkName in networkList)
                {
                    IModuleSubMasterBase subMaster = Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(networkName).SubMaster;
                    // Example: an ordinary module sees every network except those whose sub-master
                    // has this part number.
                    if (subMaster.PartNumber == "SH2WBU230")
                    {
                        if (Module.PartNumber.IsWiV1Module())
                        {
                            availableNetworkList.Add(networkName, networkName.LocalizeNetwork());
                        }
                    }
                    else if (Module.PartNumber.IsCarParkModule())
                    {
                        if (subMaster.PartNumber == "SBP2MCG324")
                        {
                            availableNetworkList.Add(networkName, networkName.LocalizeNetwork());
                        }
                    }
                    else if (Module.PartNumber.IsDriverTcpIpDct())
                    {
                        if (subMaster.PartNumber == "TCPIPMASTERDCT")
                        {
                            availableNetworkList.Add(networkName, networkName.LocalizeNetwork());
                        }
                    }
                    else
                    {
                        availableNetworkList.Add(networkName, networkName.LocalizeNetwork());
                    }
                }

                return availableNetworkList;
            }
        }

        /// <summary>
        /// In Normal modality the instance count is handed over, and a network is filled in only if
        /// none was requested yet. Reading SelectedNetwork there may resolve it for the first time.
        /// </summary>
        public override void OnWizardClosedWithConfirm()
        {
            if (Modality == Modalities.Normal)
            {
                AdditionaInfo.NumberOfInstances = HowManyInstaces;
                if (string.IsNullOrEmpty(AdditionaInfo.RequestedNetwork))
                {
                    AdditionaInfo.RequestedNetwork = SelectedNetwork;
                }
            }
        }

        /// <summary>
        /// A Simple Dupline module releases its default fast IO on its selected network, but not
        /// when multi-add was clicked. The diagnostics page resets that flag to false each time it
        /// is shown.
        /// </summary>
        public override void OnWizardClosedWithCancel()
        {
            if (Module is IModuleSimpleDupline)
            {
                IModuleSimpleDupline sdModule = Module as IModuleSimpleDupline;
                if (!IsMultiAddClicked)
                {
                    sdModule.ReleaseDefaultFastIO(SelectedNetwork);
                }
            }
        }

        /// <summary>
        /// Location lives on the module: the getter returns null without one, while the setter
        /// needs a module to exist.
        /// </summary>
        public override ILocation SelectedLocation
        {
            get { return Module != null ? Module.CurrentLocation : null; }
            set
            {
                if (this.Module.CurrentLocation != value)
                {
                    Module.CurrentLocation = value;
                    OnPropertyChanged("SelectedLocation");
                }
            }
        }

        public ILocation LocationForModule
        {
            get
            {
                return _locationForModule;
            }
            private set
            {
                if (Equals(_locationForModule, value))
                {
                    return;
                }

                _locationForModule = value;
                OnPropertyChanged("LocationForModule");
            }
        }

        /// <summary>
        /// Only the DataSheet action of the top header does work here: it looks up the descriptive
        /// info for the module's user-facing part number and shows its data sheet if found. The
        /// other listed steps add nothing to the base handling.
        /// </summary>
        public override void CustomActionResponse(WizardCustomActionArgs args)
        {
            base.CustomActionResponse(args);
            switch (args.TargetDestination)
            {
                case WizardParts.StepProgramming:

                    break;

                case WizardParts.StepDiagnostic:

                    break;

                case WizardParts.StepOnLine:

                    break;

                case WizardParts.StepConfiguration:

                    break;

                case WizardParts.StepMultiAdd:

                    break;

                case WizardParts.TopHeader:

                    if (args.TargetName == "DataSheet")
                    {
                        if (Module != null)
                        {
                            var info = DescriptiveInformationHelper.GetInstance().GetInfoByPartNumber(Module.PartNumber.ToUserString());
                            if (info != null)
                            {
                                info.ShowDataSheet();
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Clearing Module raises the notifications of every property that reads through it.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            Module = null;
        }
    }
}
