using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;
using RouteManager = FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.RouteManager;
using RouteTokens = FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TokenFactory;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Installation
{
    /// <summary>
    /// The installation being configured: its locations, modules and functions (with the signals
    /// they provide), the document with its settings, the networks, and the state of the tool
    /// towards the controller. There is one, reached with GetInstance. Every element inserted,
    /// updated or removed is announced on the event bus with <see cref="InstallationChanged"/>.
    /// </summary>
    public class Installation : IInstallation, INotifyPropertyChanged
    {
        public enum Actions
        {
            Undefined,
            Add,
            Added,
            Insert,
            Update,
            UpdateModule,
            UpdateSchedule,
            Delete,
            Remove,
            Removed,
            Rename,
            Renamed,
            Download,
            StatusReset,
            ChangeWaitElement,
            WaitingDefinitions,
            InstallationLoaded,
            LoadConfiguration,
            LoadStandardData,
            LoadAdvancedData
        }

        private static readonly Installation _instance = new Installation();

        private readonly Dictionary<int, IElement> _installed = new Dictionary<int, IElement>();
        private bool _isDebugMode;
        private bool _isLiveDataEnabled;
        private bool _isNecessaryCompiling;
        private bool _isTaskInProgress;
        private bool _isControllerBusy;
        private bool _isWebServerEnabled;
        private bool _wiredDownload;
        private bool _wirelessDownload;
        private bool _remindUpdateUwpTool;
        private bool _isGetInfoReceived;

        private Installation()
        {
            AllModules = new HashSet<IModule>();
            AllFunctions = new HashSet<IFunction>();
            AllLocations = new HashSet<ILocation>();
            Document = new InstallationDocument();
            CurrentToolVersion = new UWP3Version();
            CommunicationManager.CommunicationChanged += OnCommunicationChanged;
            FENTATIA.Remote.TcpClients.DispatcherClientFactory.GetRemoteDispatcherClient().DataReceived += OnDispatcherDataReceived;
        }

        public static Installation GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Takes back the links from the function's items to signals, as a cancelled add wizard
        /// leaves them, and refreshes how often each of those signals is used.
        /// </summary>
        public static void DeleteFunctionConsumedSignals(IFunction function)
        {
            var linker = ConsumedSignalsLinkerManager.Instance;
            var links = linker.ProcessConsumedSignalsByFunctionToken(function)?.Consumed
                        ?? new List<Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject>();
            linker.ProcessToken(TokenFactory.RemoveAllFunctionConsumedSignalTokenRequest(function.PartNumber, function.UId));
            foreach (var link in links)
            {
                if (_instance[link.SignalId] is Core.Signal signal)
                {
                    signal.RefreshUsedTimes();
                    _instance.Update(signal);
                }
            }
        }

        /// <summary>
        /// Refills which functions consume each signal (signal UId to function UId and part number),
        /// as FunctionSignalUseHelper reads it, from the links of the consumed signals linker.
        /// </summary>
        public void UpdateSignalUsedInFx()
        {
            var signalUsedInFx = Configurations.Helpers.FileSerializationHelper.GetInstance().DicSignalUsedInFx;
            signalUsedInFx.Clear();
            var links = ConsumedSignalsLinkerManager.Instance.ProcessGetAllConsumedSignalsLinkerManagerToken()?.ResponseList;
            foreach (var link in links ?? new List<Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject>())
            {
                if (!signalUsedInFx.TryGetValue(link.SignalId, out var functions))
                    signalUsedInFx[link.SignalId] = functions = new Dictionary<int, string>();
                functions[link.FuntionId] = link.FunctionPartNumber;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetFlag(ref bool field, bool value, [CallerMemberName] string propertyName = null)
        {
            if (field == value)
                return;
            field = value;
            OnPropertyChanged(propertyName);
        }

        #region Contents

        public InstallationDocument Document { get; private set; }

        public UWP3Version CurrentToolVersion { get; private set; }

        /// <summary>
        /// The configured networks: the repository every other caller reads (ConfiguredNetworksRepository.Instance).
        /// </summary>
        public IConfiguredNetworksRepository NetRepos => ConfiguredNetworksRepository.Instance;

        public InstallationCommunicationManager CommunicationManager => InstallationCommunicationManager.GetInstance();

        public ILocation RootLocation { get; private set; }

        public HashSet<IModule> AllModules { get; private set; }

        public HashSet<IFunction> AllFunctions { get; private set; }

        public HashSet<ILocation> AllLocations { get; private set; }

        /// <summary>
        /// The setup requests of the DCT instruments, kept with the configuration and sent with the download.
        /// </summary>
        public List<DctWebApiService.cfgInstrumentRequest> DctInstrumentsSetupRequests { get; } = new List<DctWebApiService.cfgInstrumentRequest>();

        /// <summary>
        /// The signals of every module and function.
        /// </summary>
        public IList<ISignal> AllSignals =>
            AllModules.Cast<ISignalProvider>().Concat(AllFunctions)
                .Where(p => p.ProvidedSignals != null)
                .SelectMany(p => p.ProvidedSignals.Values.SelectMany(s => s)).ToList();

        public IEnumerable<ISignal> AllSignalsNotFunctionDiagnosable =>
            AllSignals.Where(s => !(s.Provider is IFunction && s is ISignalDiagnosable));

        /// <summary>
        /// Every element known by its id: locations, modules, functions and their signals.
        /// </summary>
        public IEnumerable<IElement> InstalledElements => _installed.Values;

        /// <summary>
        /// Null when no element has that id.
        /// </summary>
        public IElement this[int idx] => GetInstalled(idx);

        public IElement GetInstalled(int uId)
        {
            IElement element;
            return _installed.TryGetValue(uId, out element) ? element : null;
        }

        /// <summary>
        /// The installed elements the criteria match, in the order the criteria give their ids;
        /// ids no longer installed are skipped.
        /// </summary>
        public IList<IElement> GetElement(ISearchCriteria criteria)
        {
            return criteria.GetMatchingMemebers()
                           .Select(GetInstalled)
                           .Where(e => e != null)
                           .ToList();
        }

        #endregion

        #region State

        public bool IsDebugMode
        {
            get { return _isDebugMode; }
            set { SetFlag(ref _isDebugMode, value); }
        }

        public bool IsTestMode { get; set; }

        public bool IsLiveDataEnabled
        {
            get { return _isLiveDataEnabled; }
            set { SetFlag(ref _isLiveDataEnabled, value); }
        }

        /// <summary>
        /// Set whenever the contents change, so the configuration is compiled again before it is
        /// sent; the compile clears it.
        /// </summary>
        public bool IsNecessaryCompiling
        {
            get { return _isNecessaryCompiling; }
            set { SetFlag(ref _isNecessaryCompiling, value); }
        }

        public bool IsTaskInProgress
        {
            get { return _isTaskInProgress; }
            set { SetFlag(ref _isTaskInProgress, value); }
        }

        public bool IsControllerBusy
        {
            get { return _isControllerBusy; }
            set { SetFlag(ref _isControllerBusy, value); }
        }

        public bool IsLoadingConfiguration { get; set; }

        public bool MainIsClosing { get; set; }

        public bool IsParkHelp { get; set; }

        public int UserPendingTask { get; set; }

        public bool IsSmsAlreadyAdded => AllFunctions.Any(f => f.PartNumber == "FN__FnSms001");

        public bool IsMailAlreadyAdded => AllFunctions.Any(f => f.PartNumber == "FN_Mail001");

        public bool IsDatabaseAlreadyAdded => AllFunctions.Any(f => f.PartNumber == "FN__Database001");

        /// <summary>
        /// The installation's database function (the one the database window edits); null while none is added.
        /// </summary>
        public PredefinedFunctions.FnDatabase001 FnDataBase
        {
            get
            {
                var function = AllFunctions.FirstOrDefault(f => f.PartNumber == "FN__Database001");
                return function == null ? null : new PredefinedFunctions.FnDatabase001(function);
            }
        }

        public bool IsPlaybackAlreadyAdded => AllFunctions.Any(f => f.PartNumber == "FN__Playback001");

        public bool IsModbusMasterDctAlreadyAdded => AllModules.Any(m => m.PartNumber == "TCPIPMASTERDCT");

        /// <summary>
        /// A new car-park lane location under the parent (the caller links it to its parent and inserts it).
        /// </summary>
        public ILocation InsertLocationLane(ILocation parent) => NewLocation(parent, ElementFamilies.Location__Lane);

        /// <summary>
        /// A new car-park line location under the parent (the caller links it to its parent and inserts it).
        /// </summary>
        public ILocation InsertLocationLine(ILocation parent) => NewLocation(parent, ElementFamilies.Location__Line);

        private static ILocation NewLocation(ILocation parent, ElementFamilies family)
        {
            var parameter = new FENTATIA.Model.Templates.LocationInstanceParameter("LC__LOC000", string.Empty, parent) { Family = family };
            return FENTATIA.Model.Factories.FactoryMain.GetElement(parameter) as ILocation;
        }

        /// <summary>
        /// Whether the controller's web server (the cloud update) is on, as the last enable/disable command set it.
        /// </summary>
        public bool IsWebServerEnabled
        {
            get { return _isWebServerEnabled; }
            set { SetFlag(ref _isWebServerEnabled, value); }
        }

        /// <summary>
        /// The networks a download programs: the wired modules, the wireless ones (the user's choice, kept
        /// in the user settings).
        /// </summary>
        public bool WiredDownload
        {
            get { return _wiredDownload; }
            set { SetFlag(ref _wiredDownload, value); }
        }

        public bool WirelessDownload
        {
            get { return _wirelessDownload; }
            set { SetFlag(ref _wirelessDownload, value); }
        }

        /// <summary>
        /// A download reprograms every module, changed or not.
        /// </summary>
        public bool ForceReprogramming { get; set; }

        /// <summary>
        /// The connected controller's image revision, read from its status.
        /// </summary>
        public UWP3Version ControllerImageVersion { get; } = new UWP3Version();

        /// <summary>
        /// Set when the controller's firmware does not fit this tool; a download then waits for a firmware update.
        /// </summary>
        public bool FirmwareNotCompatible { get; set; }

        /// <summary>
        /// How the connected controller's image stands to this tool's version (see GetCompatibleImageVersion).
        /// </summary>
        public enum ImageVersions
        {
            VERSION_BASE,
            NEW_GENERATION,
            EXPERIMENTAL,
            FIRMWARE_NO_COMPATIBLE,
            OldVersionToUpdate
        }

        /// <summary>
        /// Compares the controller's image with the tool by major and minor version: the same release is the
        /// base version (a later update of it the new generation, a release candidate experimental), an older
        /// image does not fit this tool (its firmware must be updated) and a newer one needs a newer tool.
        /// The base version while no image is known.
        /// </summary>
        public ImageVersions GetCompatibleImageVersion()
        {
            UWP3Version image = ControllerImageVersion, tool = CurrentToolVersion;
            if (image.Major == 0 || tool == null)
                return ImageVersions.VERSION_BASE;
            int order = image.Major != tool.Major ? image.Major.CompareTo(tool.Major) : image.Minor.CompareTo(tool.Minor);
            if (order > 0)
                return ImageVersions.OldVersionToUpdate;
            if (order < 0)
                return ImageVersions.FIRMWARE_NO_COMPATIBLE;
            if (!string.IsNullOrEmpty(image.MilestoneReleaseCandidate))
                return ImageVersions.EXPERIMENTAL;
            return image.Update > tool.Update ? ImageVersions.NEW_GENERATION : ImageVersions.VERSION_BASE;
        }

        /// <summary>
        /// The firmware update sends plain .bin images to a controller whose old firmware does not
        /// take signed ones, and tells the controller so when the upgrade starts.
        /// </summary>
        public bool UseSecureUpdateForOldFirmware { get; set; }

        /// <summary>
        /// The controller is reached over the secure (TLS) connection, as a secure edition is; its
        /// firmware images are kept in the FirmwareSE folder.
        /// </summary>
        public bool IsControllerSecure => CommunicationManager.IsSecureConnection;

        /// <summary>
        /// A tool release that must be installed before the controller's firmware may be updated; the null
        /// version while none is known (nothing sets one yet).
        /// </summary>
        public IUWP3Version MandatoryReleaseVersion { get; set; } = new UWP3NullVersion();

        /// <summary>
        /// The configuration GUID the connected controller reports (the project's one once a download
        /// has written it).
        /// </summary>
        public string ControllerGuid { get; set; }

        /// <summary>
        /// The controller holds this sub-project's configuration: its GUID is the current sub-project's.
        /// A download then needs to reprogram only the modules whose tables changed.
        /// </summary>
        public bool IsConfigurationGUIDSameAsController =>
            !string.IsNullOrEmpty(ControllerGuid) &&
            string.Equals(ControllerGuid, Configurations.ConfigurationModel.Instance.CurrentSubProjectSettings?.Guid.Value, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The modules found in the field (SIN and firmware revision), which a configuration read back
        /// from the controller takes its modules' revisions from.
        /// </summary>
        public Management.FieldManager.Providers.IFieldModuleProvider FieldModuleProvider { get; set; } = new Management.FieldManager.Providers.DefaultFieldModuleProvider();

        /// <summary>
        /// Each module found in the field by its SIN is switched to the firmware revision found there;
        /// modules not in the field keep theirs.
        /// </summary>
        public void UpdateModuleRevisionFromField()
        {
            var fieldModules = FieldModuleProvider.FieldModules;
            foreach (var module in AllModules)
            {
                var fieldModule = fieldModules.FirstOrDefault(f => f.Sin == module.FormattedSin);
                if (fieldModule != null)
                {
                    module.SwitchToRevision(fieldModule.FwRevision);
                }
            }
        }

        /// <summary>
        /// Writes the configuration file again, as Save does, keeping its GUID.
        /// </summary>
        public bool UpdateMapConfigurationFiles(System.IO.FileInfo destinationFile)
        {
            return Configurations.ConfigurationModel.Instance.Save(destinationFile);
        }

        /// <summary>
        /// A newer tool release was found and the user asked to be reminded of it.
        /// </summary>
        public bool GetRemindUpdateUwpTool
        {
            get { return _remindUpdateUwpTool; }
            set { SetFlag(ref _remindUpdateUwpTool, value); }
        }

        /// <summary>
        /// Whether the connected controller has answered the tool's GetInfo request (its version,
        /// state and pending actions); cleared when the connection ends or fails.
        /// </summary>
        public bool IsGetInfoReceived
        {
            get { return _isGetInfoReceived; }
            set { SetFlag(ref _isGetInfoReceived, value); }
        }

        private void OnCommunicationChanged(object sender, FENTATIA.IO.CommunicationManagerEventArgs e)
        {
            if (e.State != FENTATIA.IO.CommunicationManagerEventArgs.States.Connected)
                IsGetInfoReceived = false;
            else if (e.Command is FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo)
                IsGetInfoReceived = true;
        }

        /// <summary>
        /// The controller's protection state, as it answers the protection request or a change of
        /// it, is announced for the password views.
        /// </summary>
        private void OnDispatcherDataReceived(object sender, FENTATIA.Remote.TcpClients.Dispatcher.Events.DispatcherDataReceiveArgs e)
        {
            if (e.Message?.body is FENTATIA.Remote.Live.MessageBodies.MsgBodyLiveGetProtection p)
                FactoryEventService.GetEventService().Publish(new InstallationCommunicationChangedEvent(
                    InstallationCommunicationChangedEvent.TypeEnum.Protection, p.WrongPassword, p.ProtectedWithPassword, p.ProtectionFlags, p.Action));
        }

        #endregion

        #region Insert, update, remove

        /// <summary>
        /// Adds the element (and the signals it provides) and announces it, unless additionalInfo
        /// says not to. A location without a parent becomes the root. A sub-master takes the
        /// network additionalInfo requests (a wireless one roots its routing tree there); another
        /// module joins that network, a wireless one under the routing parent chosen for it. The
        /// configuration has changes to save. The element is returned.
        /// </summary>
        public IElement Insert(IElement elemToAdd, ActivityAdditionalInfo additionalInfo = null)
        {
            if (elemToAdd == null)
                return null;

            Register(elemToAdd);
            IsNecessaryCompiling = true;
            Configurations.ConfigurationModel.Instance.SetIsChanged(true);

            if (elemToAdd is IModule module && !string.IsNullOrEmpty(additionalInfo?.RequestedNetwork))
            {
                if (module is IModuleSubMasterBase subMaster)
                {
                    if (NetRepos.ConfiguredNetwork(additionalInfo.NetFamilyToManage, subMaster, additionalInfo.RequestedNetwork) && additionalInfo.NetFamilyToManage == NetworkFamilies.WiDupline)
                        RouteManager.Instance.ProcessToken(RouteTokens.AddRootRequest(subMaster.UId));
                }
                else if (NetRepos.AddModule(additionalInfo.RequestedNetwork, module) && additionalInfo.WirelessParentId.HasValue
                         && NetRepos.GetNetwork(additionalInfo.RequestedNetwork).SubMaster is IModuleSubMasterBase root)
                {
                    RouteManager.Instance.ProcessToken(RouteTokens.AddNodeRequest(root.UId, module.UId,
                        module.PartNumber.IsWirelessModuleRoutable() ? NodeTypes.Input : NodeTypes.Output, additionalInfo.WirelessParentId));
                }
            }

            if (additionalInfo == null || additionalInfo.AllowNotify)
                Publish(Actions.Insert, WithProvidedSignals(elemToAdd));

            return elemToAdd;
        }

        /// <summary>
        /// Takes in the element as it is now (signals added since its insertion are registered)
        /// and announces the change when emitEvent is set. updateXml marks the configuration to be
        /// compiled again.
        /// </summary>
        public IElement Update(IElement elemToUpdate, ActivityAdditionalInfo additionalInfo = null, bool emitEvent = true, bool updateXml = true)
        {
            if (elemToUpdate == null)
                return null;

            Register(elemToUpdate);
            if (updateXml)
                IsNecessaryCompiling = true;
            Configurations.ConfigurationModel.Instance.SetIsChanged(true);

            if (emitEvent && (additionalInfo == null || additionalInfo.AllowNotify))
                Publish(Actions.Update, WithProvidedSignals(elemToUpdate));

            return elemToUpdate;
        }

        /// <summary>
        /// Removes the element and its signals, and announces it. A removed location leaves its
        /// parent; a removed module leaves its network and routing tree, a sub-master's network
        /// (and tree) goes with it. The element is not disposed, so an undo can insert it again.
        /// </summary>
        public void Delete(IElement elemToRemove, ActivityAdditionalInfo additionalInfo = null)
        {
            if (elemToRemove == null || !_installed.ContainsKey(elemToRemove.UId))
                return;

            var removed = new List<IElement> { elemToRemove };
            _installed.Remove(elemToRemove.UId);

            var provider = elemToRemove as ISignalProvider;
            if (provider != null && provider.ProvidedSignals != null)
            {
                foreach (var signal in provider.ProvidedSignals.Values.SelectMany(s => s))
                {
                    _installed.Remove(signal.UId);
                    removed.Add(signal);
                }
            }

            if (elemToRemove is IModule)
            {
                var module = (IModule)elemToRemove;
                AllModules.Remove(module);
                var network = NetRepos.GetNetwork(module);
                if (network?.NetworkType == NetworkTypes.WiDup && network.SubMaster != null)
                    RouteManager.Instance.ProcessToken(RouteTokens.DeleteNodeRequest(network.SubMaster.UId, module.UId));
                if (module is IModuleSubMasterBase subMaster)
                    NetRepos.DeleteNetwork(subMaster);
                else
                    network?.RemoveModule(module);
            }
            else if (elemToRemove is IFunction)
                AllFunctions.Remove((IFunction)elemToRemove);
            else if (elemToRemove is ILocation)
            {
                var location = (ILocation)elemToRemove;
                AllLocations.Remove(location);
                if (location.Parent != null)
                    location.Parent.RemoveLeafLocation(location);
                if (ReferenceEquals(RootLocation, location))
                    RootLocation = null;
            }

            IsNecessaryCompiling = true;
            Configurations.ConfigurationModel.Instance.SetIsChanged(true);

            if (additionalInfo == null || additionalInfo.AllowNotify)
                Publish(Actions.Remove, removed.ToArray());
        }

        /// <summary>
        /// Announces in one event that the given elements changed (for example the signals of a
        /// renamed module, whose names follow the module's).
        /// </summary>
        public void NotifyUpdate(IEnumerable<IElement> elements)
        {
            Publish(Actions.Update, elements.ToArray());
        }

        /// <summary>
        /// Hides a signal from the user (it stays installed) and announces the change.
        /// </summary>
        public void HideSignal(ISignal signal)
        {
            if (signal == null || signal.Visibility == Visibilities.HiddenToTheUser)
                return;
            signal.Visibility = Visibilities.HiddenToTheUser;
            Update(signal);
        }

        public void ShowSignal(ISignal signal)
        {
            if (signal == null || signal.Visibility == Visibilities.Visible)
                return;
            signal.Visibility = Visibilities.Visible;
            Update(signal);
        }

        private void Register(IElement element)
        {
            _installed[element.UId] = element;

            if (element is IModule)
                AllModules.Add((IModule)element);
            else if (element is IFunction)
                AllFunctions.Add((IFunction)element);
            else if (element is ILocation)
            {
                var location = (ILocation)element;
                AllLocations.Add(location);
                if (location.Parent == null && RootLocation == null)
                    RootLocation = location;
            }

            var provider = element as ISignalProvider;
            if (provider != null && provider.ProvidedSignals != null)
            {
                foreach (var signal in provider.ProvidedSignals.Values.SelectMany(s => s))
                    _installed[signal.UId] = signal;
            }
        }

        /// <summary>
        /// The element followed by the signals it provides, so the views listing signals see them
        /// come and change with their provider.
        /// </summary>
        private static IElement[] WithProvidedSignals(IElement element)
        {
            var provider = element as ISignalProvider;
            if (provider == null || provider.ProvidedSignals == null)
                return new[] { element };
            return new[] { element }.Concat(provider.ProvidedSignals.Values.SelectMany(s => s)).ToArray();
        }

        private static void Publish(Actions action, params IElement[] elements)
        {
            FactoryEventService.GetEventService().Publish(new InstallationChanged(action, elements));
        }

        #endregion

        /// <summary>
        /// Empties the installation for a new or loaded configuration.
        /// </summary>
        public void Reset()
        {
            _installed.Clear();
            AllModules.Clear();
            AllFunctions.Clear();
            AllLocations.Clear();
            DctInstrumentsSetupRequests.Clear();
            RootLocation = null;
            Document.Reset();
            IsNecessaryCompiling = false;
        }
    }
}
