/*
 * Handles configuration-compile tokens for a singleton manager. Synchronous requests are routed by
 * request type to address, network-info, serialization and reset handlers, most of which delegate
 * to NetworksManager and wrap its result in a matching response. An asynchronous dialog-helper
 * request starts Compile on a thread-pool task, which runs ConfigurationCompileHelper steps in a
 * fixed order through ExecuteStepAndNotifyFeedback and raises a Running and a result feedback for
 * each step. The step runner shares _lastStatus, _lastStep and the helper's static
 * IsAbortedCompile flag across steps, so an abort or an Error status stops the remaining steps.
 * The serialization handlers convert used addresses and the installation's instrument setup
 * requests to and from an XML document through XmlSerializer.
 */
#region Using Directives

using FENTATIA.Model.Management.Tokens;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using NLog;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.DctWebApiService;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ConfigurationCompile.SerializationElements;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.Model.Management.CpyDataManager;

#endregion

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    /// <summary>
    /// Overrides OnProcessToken and OnReset of Manager; callers reach the one instance through
    /// Instance, since the constructor is private.
    /// </summary>
    public class ConfigurationCompileManager : Manager
    {
        #region Data Init

        /// <summary>
        /// Static so the static serialization handlers and the compile fault continuation can log
        /// through it; set once in the static constructor.
        /// </summary>
        protected static Logger _logger;

        public static ConfigurationCompileManager Instance { get; private set; }

        /// <summary>
        /// Runs once for the type before first use, creating the logger first and then the single
        /// instance.
        /// </summary>
        static ConfigurationCompileManager()
        {
            _logger = LogManager.GetCurrentClassLogger();

            if (Instance == null) {
                Instance = new ConfigurationCompileManager();
            }
        }

        private ConfigurationCompileManager()
        {
            // A new manager starts idle; Compile sets this to true when a run begins.
            IsCompiling = false;
        }

        /// <summary>
        /// Used by the static handlers; instance code uses CurrInstallation, and both return
        /// Installation.GetInstance().
        /// </summary>
        private static Installation.Installation CurrentInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        #endregion

        #region User Request

        /// <summary>
        /// Asynchronous tokens are only dispatched and are answered at once with a
        /// ConfigurationCompileSetDialogHelperResponse, whatever their type, while a started
        /// compile keeps running; synchronous tokens get whatever response their handler builds.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            if (token is TokenRequestAsync) {
                OnProcessTokenRequestAsync(token as TokenRequestAsync);
            } else {
                return OnProcessTokenRequestSync(token);
            }

            return new ConfigurationCompileSetDialogHelperResponse(token);
        }

        protected TokenResponse OnProcessTokenRequestSync(TokenRequest token)
        {
            // Checks run in this order and the first matching type wins; a token matching none of
            // them yields null.
            if (token is ConfigurationCompileAbortRequest) {
                return OnProcessAbortRequest(token as ConfigurationCompileAbortRequest);
            }
            if (token is ConfigurationCompileGetAddressRequest) {
                return OnProcessGetAddressRequest(token as ConfigurationCompileGetAddressRequest);
            }
            if (token is ConfigurationCompileGetAllAddressListRequest) {
                return OnProcessGetAllAddressListRequest(token as ConfigurationCompileGetAllAddressListRequest);
            }
            if(token is ConfigurationCompileGetFreeAddressListRequest) {
                return OnProcessGetFreeAddressListRequest(token as ConfigurationCompileGetFreeAddressListRequest);
            }
            if(token is ConfigurationCompileReleaseAddressRequest) {
                return OnProcessReleaseAddressRequest(token as ConfigurationCompileReleaseAddressRequest);

            }
            if(token is ConfigurationCompileGetManagedNetworksRequest) {
                return OnProcessGetManagedNetworksRequest(token as ConfigurationCompileGetManagedNetworksRequest);
            }
            if(token is ConfigurationCompileSetAddressRequest) {
                return OnProcessSetAddressRequest(token as ConfigurationCompileSetAddressRequest);
            }
            if(token is ConfigurationCompileGetAddressManagerInfoRequest) {
                return OnProcessGetAddressManagerInfoRequest(token as ConfigurationCompileGetAddressManagerInfoRequest);
            }
            if (token is SerializationTokenRequest) {
                return OnProcessSerializationTokenRequest(token as SerializationTokenRequest);
            }
            if (token is DeSerializationTokenRequest) {
                return OnProcessDeSerializationTokenRequest(token as DeSerializationTokenRequest);
            }
            if (token is ConfigurationCompileSetNetworkLiveInfoRequest) {
                return OnProcessConfigurationCompileSetNetworkLiveInfoRequest(token as ConfigurationCompileSetNetworkLiveInfoRequest);
            }
            if (token is ConfigurationCompileGetCompiledAddressRequest) {
                return OnProcessConfigurationCompileGetCompiledAddressRequest(token as ConfigurationCompileGetCompiledAddressRequest);
            }
            // The reset handler returns null too, so a reset token gets the same null result as an
            // unrecognised one.
            if(token is UserResetTokenRequest) {
                return OnProcessConfigurationCompileUserResetTokenRequest(token as UserResetTokenRequest);
            }

            return null;
        }

        private TokenResponse OnProcessConfigurationCompileSetNetworkLiveInfoRequest(
            ConfigurationCompileSetNetworkLiveInfoRequest request)
        {
            // Looks up the managed network by name; the as-cast gives null both when no name
            // matches and when the manager is not an AddressManagerDupline, and then no live value
            // is written but a response is still returned.
            var NetworkManger =
                NetworksManager.GetManangedNetworks()
                    .FirstOrDefault(m => m.NetworkName == request.Network.Name) as AddressManagerDupline;
            if (NetworkManger != null) {
                NetworkManger.InfoLiveCurrent.ValueCurrent = request.Current;
                NetworkManger.InfoLivePulldownLevel.ValueCurrent = request.PulldownLevel;
                NetworkManger.InfoLiveVoltage.ValueCurrent = request.Voltage;
            }
            return new ConfigurationCompileSetNetworkLiveInfoResponse(request);
        }

        private TokenResponse OnProcessGetAllAddressListRequest(ConfigurationCompileGetAllAddressListRequest request)
        {
            // Selection of the addresses is done by NetworksManager; this only wraps its result.
            var res = NetworksManager.GetAddressesWithUse(request);
            return new ConfigurationCompileGetAllAddressListResponse(request, res);
        }

        private TokenResponse OnProcessGetAddressManagerInfoRequest(
            ConfigurationCompileGetAddressManagerInfoRequest request)
        {
            var NetworkManger =
                NetworksManager.GetManangedNetworks()
                    .FirstOrDefault(m => m.NetworkName == request.Network.Name) as AddressManagerDupline;
            var resp = new ConfigurationCompileGetAddressManagerInfoResponse(request);
            if (NetworkManger != null) {
                // Refreshes the manager's info before its values are read into the response.
                NetworkManger.UpdateInfo();
                // Only the module address info is checked for null; when it is null the response
                // keeps its own default for that field.
                if (NetworkManger.InfoModuleAddress != null) {
                    resp.InfoModuleAddress = NetworkManger.InfoModuleAddress.GetFullClone();
                }
                resp.InfoInputChannels = NetworkManger.InfoInputChannels.GetFullClone();
                resp.InfoOutputChannels = NetworkManger.InfoOutputChannels.GetFullClone();
                resp.InfoLiveCurrent = NetworkManger.InfoLiveCurrent.GetFullClone();
                resp.InfoLivePulldownLevel = NetworkManger.InfoLivePulldownLevel.GetFullClone();
                resp.InfoLiveVoltage = NetworkManger.InfoLiveVoltage.GetFullClone();
                resp.Load = NetworkManger.Load;
            }
            else {
                // Without a managed Dupline network the response gets base info from
                // FactoryBaseInfo by network type, and the live values and Load stay at the
                // response defaults.
                resp.InfoInputChannels = FactoryBaseInfo.GetBaseInfoInputChannels(request.Network.NetworkType);
                resp.InfoOutputChannels = FactoryBaseInfo.GetBaseInfoOutputChannels(request.Network.NetworkType);
                resp.InfoModuleAddress = FactoryBaseInfo.GetBaseInfoModuleAddress(request.Network.NetworkType);
            }
            
            return resp;
        }

        /// <summary>
        /// Rebuilds address usage from a serialized document: instrument setup requests are added
        /// to the installation, and for each stored network still present a fresh
        /// AddressManagerDupline is registered and then filled with the stored items. Returns null
        /// whether or not anything was restored.
        /// </summary>
        static TokenResponse OnProcessDeSerializationTokenRequest(DeSerializationTokenRequest request)
        {
            if (request == null) {
                return null;
            }

            // XmlSerializer throws InvalidOperationException when request.TheDoc is not
            // well-formed XML for this root type.
            SerializableConfigurationCompileRoot serializableVmucEmTcpRoot = Load(request.TheDoc);

            //Insert DctInstrumentRequests into Installation
            foreach (cfgInstrumentRequest instrReq in serializableVmucEmTcpRoot.CfgInstrumentRequests) {
                // Requests are added to the existing collection without clearing it first.
                CurrentInstallation.DctInstrumentsSetupRequests.Add(instrReq);
            }

            foreach (SerializableNetwork serializableNetwork in serializableVmucEmTcpRoot.Networks) {
                if (serializableNetwork != null) {
                    NetworkTypes netType;
                    // Family must parse as a NetworkTypes name, otherwise the whole network entry
                    // is skipped; the parsed value is not used further.
                    if (Enum.TryParse(serializableNetwork.Family, out netType)) {
                        // Only networks still present in the installation under the stored name
                        // are restored.
                        var network = CurrentInstallation.NetRepos.GetNetwork(serializableNetwork.Name);

                        if (network != null) {
                            network.Name = serializableNetwork.Name;
                            var NewAddressManager = new AddressManagerDupline(network);

                            // The new manager is registered with NetworksManager before the loops
                            // below add items to it.
                            NetworksManager.RestoreAddressManager(NewAddressManager);

                            //ModuleAddresses
                            foreach (SerializableAddress serializableModuleAddress in serializableNetwork.SerializableModuleAddresses) {
                                if (serializableModuleAddress != null) {
                                    // Stored addresses are matched by Value against the addresses
                                    // the new manager holds; a value with no match is skipped
                                    // together with its items. The message passed covers the case
                                    // of more than one match.
                                    var moduleAddress = NewAddressManager.ModuleAddresses.GetSingleOrDefault(a =>
                                        a.Value == serializableModuleAddress.Value,
                                        $"A Module Address has more than one occurence with Value: {serializableModuleAddress.Value}",
                                        "CompileProject");
                                    if (moduleAddress != null) {
                                        foreach (SerializableAddressItem serializableAddressItem in serializableModuleAddress.AddressedItems) {
                                            if (serializableAddressItem != null) {
                                                // Module address items restore only the consumed
                                                // context and UId.
                                                var addrItem = new Address.AddressedItem() {
                                                    ConsumedContext = serializableAddressItem.ConsumedContext,
                                                    UId = serializableAddressItem.UId
                                                };
                                                moduleAddress.AddItem(addrItem);
                                            }
                                        }
                                    }
                                }
                            }
                            //InputChannels
                            foreach (SerializableAddress serializableInputChannel in serializableNetwork.SerializableInputChannels) {
                                if (serializableInputChannel != null) {
                                    // Same matching by Value as for module addresses; input items
                                    // also restore only context and UId.
                                    var inputChannel = NewAddressManager.InputChannels.GetSingleOrDefault(ic => ic.Value == serializableInputChannel.Value,
                                        $"A Input Channel has more than one occurence with Value: {serializableInputChannel.Value}",
                                        "CompileProject");

                                    if (inputChannel != null) {
                                        foreach (SerializableAddressItem serializableAddressItem in serializableInputChannel.AddressedItems) {
                                            if (serializableAddressItem != null) {
                                                var addrItem = new Address.AddressedItem() {
                                                    ConsumedContext = serializableAddressItem.ConsumedContext,
                                                    UId = serializableAddressItem.UId
                                                };
                                                inputChannel.AddItem(addrItem);
                                            }
                                        }
                                    }
                                }
                            }
                            //OutputChannels
                            foreach (SerializableAddress serializableOutputChannel in serializableNetwork.SerializableOutputChannels) {
                                if (serializableOutputChannel != null) {
                                    var outputChannel = NewAddressManager.OutputChannels.GetSingleOrDefault(oc =>
                                        oc.Value == serializableOutputChannel.Value,
                                        $"A Output Channel has more than one occurence with Value: {serializableOutputChannel.Value}",
                                        "CompileProject");
                                    if (outputChannel != null) {
                                        foreach (SerializableAddressItem serializableAddressItem in serializableOutputChannel.AddressedItems) {
                                            if (serializableAddressItem != null) {
                                                var addressedConstraints = AddressedConstraints.None;
                                                // Constraints were written with ToString; a null or
                                                // empty string restores None, and other text is
                                                // parsed as an AddressedConstraints name, so "None"
                                                // parses back to None while text that is no member
                                                // name makes Enum.Parse throw ArgumentException.
                                                if (!string.IsNullOrEmpty(serializableAddressItem.Constraints)) {
                                                    addressedConstraints = (AddressedConstraints)Enum.Parse(typeof(AddressedConstraints), serializableAddressItem.Constraints);
                                                }

                                                var addrItem = new Address.AddressedItem() {
                                                    Constraints = addressedConstraints,
                                                    ConsumedContext = serializableAddressItem.ConsumedContext,
                                                    UId = serializableAddressItem.UId
                                                };
                                                outputChannel.AddItem(addrItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds an XML document of current address usage: the installation's instrument setup
        /// requests and, for each managed AddressManagerDupline whose network is still in the
        /// installation, its addresses that are not free together with their addressed items.
        /// </summary>
        static TokenResponse OnProcessSerializationTokenRequest(TokenRequest request)
        {
            //--> Validations and general initialization
            if (request == null) { return null; }

            SerializableConfigurationCompileRoot serializableConfigurationCompileRoot = new SerializableConfigurationCompileRoot();

            //--> Get AddressManager List
            var addressManagers = NetworksManager.GetManangedNetworks();
            // This root is the one serialized into the response document at the end.
            SerializableConfigurationCompileRoot startingSerializableVmucRoot = new SerializableConfigurationCompileRoot();

            //--> Serialize DctInstrumentRequests into CfgInstrumentRequest Node and insert/add into Root Node
            foreach (cfgInstrumentRequest cfgInstrRequest in CurrentInstallation.DctInstrumentsSetupRequests) {
                startingSerializableVmucRoot.AddCfgInstrumentRequest(cfgInstrRequest);
            }

            //--> Obtain the AddressManagerDupline of all Networks
            foreach (AddressManager addressManager in addressManagers) {
                // Managers of any other type are skipped without logging.
                AddressManagerDupline addressManagerDupline = addressManager as AddressManagerDupline;
                if (addressManagerDupline != null) {
                    //Obtain Object Network
                    var network = FENTATIA.Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(addressManagerDupline.NetworkName);

                    if (network != null) {
                        // UId is always written as 0; Family is the NetworkTypes name that the
                        // deserializer parses back.
                        var serializableNetwork = new SerializableNetwork {
                            Family = network.NetworkType.ToString(),
                            Name = addressManagerDupline.NetworkName,
                            UId = 0
                        };
                        startingSerializableVmucRoot.AddNetwork(serializableNetwork);

                        //--> Obtain both ModulesAddress and Channels(I,O)
                        //ModulesAddress addressed only
                        var addressesModules = from Address moduleAddress in addressManagerDupline.ModuleAddresses
                                               where moduleAddress.IsFree != true
                                               select moduleAddress;
                        foreach (Address address in addressesModules) {
                            //ModulesAddress
                            var serializableModuleAddress = new SerializableModuleAddress {
                                Value = address.Value
                            };

                            // Each addressed item becomes one child entry carrying its
                            // constraints, context and UId.
                            foreach (Address.AddressedItem addressedItem in address.GetAddressedItems()) {
                                var serializableAdressedItem = new SerializableAddressItem {
                                    Constraints = addressedItem.Constraints.ToString(),
                                    ConsumedContext = addressedItem.ConsumedContext,
                                    UId = addressedItem.UId
                                };
                                serializableModuleAddress.AddressedItem(serializableAdressedItem);
                            }
                            serializableNetwork.AddModuleAddress(serializableModuleAddress);
                        }

                        //InputChannels addressed only
                        var addressesInputChannels = from Address inputChannel in addressManagerDupline.InputChannels
                                                     where inputChannel.IsFree != true
                                                     select inputChannel;
                        foreach (Address address in addressesInputChannels) {
                            var serializableInputChannel = new SerializableInputChannel {
                                Value = address.Value
                            };
                            // Input channel items are written without Constraints, and the
                            // deserializer reads none for them.
                            foreach (Address.AddressedItem addressedItem in address.GetAddressedItems()) {
                                var serializableAdressedItem = new SerializableAddressItem {
                                    ConsumedContext = addressedItem.ConsumedContext,
                                    UId = addressedItem.UId
                                };
                                serializableInputChannel.AddressedItem(serializableAdressedItem);
                            }
                            serializableNetwork.AddInputChannel(serializableInputChannel);
                        }


                        //OutputChannels addressed only
                        var addressesOutputChannels = from Address outputChannel in addressManagerDupline.OutputChannels
                                                      where outputChannel.IsFree != true
                                                      select outputChannel;
                        foreach (Address address in addressesOutputChannels) {
                            var serializableOutputChannel = new SerializableOutputChannel {
                                Value = address.Value
                            };
                            foreach (Address.AddressedItem addressedItem in address.GetAddressedItems()) {
                                var serializableAdressedItem = new SerializableAddressItem {
                                    Constraints = addressedItem.Constraints.ToString(),
                                    ConsumedContext = addressedItem.ConsumedContext,
                                    UId = addressedItem.UId
                                };
                                serializableOutputChannel.AddressedItem(serializableAdressedItem);
                            }
                            serializableNetwork.AddOutputChannel(serializableOutputChannel);
                        }
                        serializableConfigurationCompileRoot.AddNetwork(serializableNetwork);
                    }
                    else {
                        // A manager whose network is gone from the installation is logged and left
                        // out of the document.
                        _logger.AddError(LogsLabels.RequestedNetworkNotFound.Localize(),
                            new[] { "Model", "Task", "Address", "Module", "Tool" }, null);
                    }
                }
            }

            //Serialize VmucEmTcp root
            string theDoc = SaveToString(startingSerializableVmucRoot);

            //-->Build Response
            return new SerializationTokenResponse(request, theDoc);
        }

        private TokenResponse OnProcessSetAddressRequest(ConfigurationCompileSetAddressRequest request)
        {
            // NetworksManager applies the assignment; its result is passed into the response.
            return new ConfigurationCompileSetAddressResponse(request, NetworksManager.ProcessSetAddressRequest(request));
        }

        private TokenResponse OnProcessGetManagedNetworksRequest(ConfigurationCompileGetManagedNetworksRequest request)
        {
            // Returns only the network names, in the order NetworksManager yields the managers.
            var list =
                NetworksManager.GetManangedNetworks().Select(nm => nm.NetworkName).ToList();
            return new ConfigurationCompileGetManagedNetworksResponse(request, list);
        }

        private TokenResponse OnProcessReleaseAddressRequest(ConfigurationCompileReleaseAddressRequest request)
        {
            // The result of NetworksManager.ReleaseAddress is passed straight into the response.
            return new ConfigurationCompileReleaseAddressResponse(request, NetworksManager.ReleaseAddress(request));
        }

        private TokenResponse OnProcessGetFreeAddressListRequest(ConfigurationCompileGetFreeAddressListRequest request)
        {
            var res = NetworksManager.GetFreeAddresses(request);
            return new ConfigurationCompileGetFreeAddressListResponse(request, res);
        }

        private TokenResponse OnProcessGetAddressRequest(ConfigurationCompileGetAddressRequest addReq)
        {
            // A null request yields null rather than a response.
            if (addReq == null) {
                return null;
            }

            // The int returned by NetworksManager.GetAddress is carried back in the response.
            int res = NetworksManager.GetAddress(addReq);
            return new ConfigurationCompileGetAddressResponse(addReq, res);
        }

        protected TokenResponse OnProcessAbortRequest(ConfigurationCompileAbortRequest tokenAborted)
        {
            if (tokenAborted == null) {
                return null;
            }

            // Sets the shared static flag that ExecuteStepAndNotifyFeedback checks before each
            // step, so a running compile stops at its next step boundary, not inside the current
            // step.
            ConfigurationCompileHelper.IsAbortedCompile = true;
            return new ConfigurationCompileAbortResponse(tokenAborted);
        }

        protected void OnProcessTokenRequestAsync(TokenRequestAsync token)
        {
            // Only dialog-helper requests start work; other asynchronous tokens are ignored here.
            if (token is ConfigurationCompileSetDialogHelperRequest) {
                OnProcessRequest(token as ConfigurationCompileSetDialogHelperRequest);
            }
        }

        private void OnProcessRequest(ConfigurationCompileSetDialogHelperRequest configurationCompileRequest)
        {
            // A request arriving while IsCompiling is true is logged as a warning and dropped.
            if (IsCompiling) {
                _logger.AddWarn("Compile Request when is already in progress", new[] { "Model", "CompileProject" });
                return;
            }

            // The abort flag is cleared and the dialog helper stored before the task starts, so
            // the new run's steps see this request's helper and are not stopped by an earlier
            // abort.
            ConfigurationCompileHelper.IsAbortedCompile = false;
            ConfigurationCompileHelper.DialogHelper = configurationCompileRequest.DialogHelper;
            // The continuation runs only when Compile throws: it restores the Warn log level and
            // clears IsCompiling, which Compile would otherwise do at its end, and logs the
            // innermost exception message.
            Task.Factory.StartNew(Compile).ContinueWith(t => {
                ConfigurationCompileHelper.SetLogLevel(LogLevel.Warn);
                IsCompiling = false;
                _logger.AddError(t.Exception.GetBaseException().Message, new[] { "Model", "CompileProject" }, null);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private TokenResponse OnProcessConfigurationCompileUserResetTokenRequest(UserResetTokenRequest userResetTokenRequest)
        {
            // Delegates the reset to NetworksManager; no response object is produced.
            NetworksManager.UserReset();

            return null;
        }

        TokenResponse OnProcessConfigurationCompileGetCompiledAddressRequest(ConfigurationCompileGetCompiledAddressRequest configurationCompileGetCompiledAddressRequest)
        {
            // Builds one NetInfo per managed network that still exists in the installation, each
            // holding one row per addressed item of its used addresses.
            var resp = new ConfigurationCompileGetCompiledAddressResponse(configurationCompileGetCompiledAddressRequest);
            // Clears whatever the response constructor put in the list, so the result holds only
            // the networks added below.
            resp.NetworkAddresses.Clear();

            //Obtain the AddressManagerDupline of all Networks
            foreach (AddressManager addressManager in NetworksManager.GetManangedNetworks()) {
                var netInfo = new ConfigurationCompileGetCompiledAddressResponse.NetInfo();
                netInfo.NetworkName = addressManager.NetworkName;
                var net = CurInstallation.NetRepos.GetNetwork(netInfo.NetworkName);
                if (net == null) {
                    // Networks missing from the installation are skipped, so the response may list
                    // fewer networks than NetworksManager manages.
                    continue;
                }
                netInfo.SubmasterSin = net.SubMaster.FormattedSin;
                netInfo.SubmasterId = net.SubMaster.UId;
                netInfo.NetworkType = net.NetworkType.ToString();

                var addressManagerDupline = addressManager as AddressManagerDupline;

                // The NetInfo is added before its lists are filled, so a manager that is not an
                // AddressManagerDupline still appears, with no address rows added by this method.
                resp.NetworkAddresses.Add(netInfo);
                if (addressManagerDupline != null) {
                    FillConfigurationCompileGetCompiledAddressResponseAddress(netInfo, netInfo.ModuleAddress, addressManagerDupline.ModuleAddresses, "ModuleAddresses");
                    FillConfigurationCompileGetCompiledAddressResponseAddress(netInfo, netInfo.InputChannels, addressManagerDupline.InputChannels, "InputChannels");
                    FillConfigurationCompileGetCompiledAddressResponseAddress(netInfo, netInfo.OutputChannels, addressManagerDupline.OutputChannels, "OutputChannels");
                }
            }

            return resp;
        }

        /// <summary>
        /// Adds one AddressInfo per addressed item of each address that is not free, tagged with
        /// addrType and the submaster SIN; an address with three items gives three rows with the
        /// same AddressValue, and a free address gives none.
        /// </summary>
        void FillConfigurationCompileGetCompiledAddressResponseAddress(ConfigurationCompileGetCompiledAddressResponse.NetInfo net, IList<ConfigurationCompileGetCompiledAddressResponse.AddressInfo> resNetAddress, IList<Address> addressSourceList, string addrType)
        {
            foreach (Address address in addressSourceList) {
                if (!address.IsFree) {
                    foreach (Address.AddressedItem item in address.GetAddressedItems()) {
                        var addrInfo = new ConfigurationCompileGetCompiledAddressResponse.AddressInfo();
                        addrInfo.SubmasterSin = net.SubmasterSin;
                        addrInfo.AddressType = addrType;
                        addrInfo.AddressValue = address.Value;
                        addrInfo.AddressedId = item.UId;
                        // The name is null when the installation has no element for this UId.
                        addrInfo.AddressedName = (CurInstallation[item.UId])?.Name;
                        // A module item carries its own part number and SIN; a signal item instead
                        // carries its provider module's SIN, part number, name and UId, and any
                        // other item keeps only the fields set above.
                        if (CurInstallation[item.UId] is IModule) {
                            var d = (IModule)CurInstallation[item.UId];
                            addrInfo.AddressedPartNumber = d.PartNumber;
                            addrInfo.AddressedSin = d.FormattedSin;
                        }
                        else if (CurInstallation[item.UId] is ISignal) {
                            var sgn = (ISignal)CurInstallation[item.UId];
                            var d = sgn.Provider as IModule;
                            addrInfo.AddressedParentSin = d.FormattedSin;
                            addrInfo.AddressedParentPartNumber = d.PartNumber;
                            addrInfo.AddressedParentName = d.Name;
                            addrInfo.AddressedParentId = d.UId;
                        }
                        resNetAddress.Add(addrInfo);
                    }
                }
            }
        }

        #endregion Requests

        #region Abstract Impl

        protected override void OnReset()
        {
            // Delegates the reset to NetworksManager.
            NetworksManager.Reset();
        }

        #endregion

        #region RemoteCallback for Compile

        /// <summary>
        /// Signature of a compile step: takes no arguments and returns the Status that becomes
        /// _lastStatus.
        /// </summary>
        private delegate Status ExecuteStepHandler();

        #endregion

        #region Compile Methods

        /// <summary>
        /// Status of the most recent step; Compile sets it to Completed at start, and once a step
        /// returns Error it stays Error because later steps return before running.
        /// </summary>
        Status _lastStatus;
        /// <summary>
        /// Step most recently reached, set even when that step is then aborted or skipped.
        /// </summary>
        Steps _lastStep;

        /// <summary>
        /// Runs one step and raises feedback twice, Running before it and the step's returned
        /// status after it. Example: if CompileModbusMap returns Error, every later call returns at
        /// the error check, and the last feedback raised is CalculatingModbusMap with Error.
        /// </summary>
        private void ExecuteStepAndNotifyFeedback(ExecuteStepHandler methodName, Steps stepToFeedback)
        {
            _lastStep = stepToFeedback;

            // An abort sets Aborted and returns without any feedback; since the flag stays set,
            // every remaining step of the run does the same.
            if (ConfigurationCompileHelper.IsAbortedCompile) {
                _lastStatus = Status.Aborted;
                return;
            }

            if ((_lastStatus == Status.Error)) {
                //Dont do some step because of a error Occured
                return;
            }

            _lastStatus = Status.Running;
            var data = new FeedbackCompileEventArgs(_lastStep, _lastStatus);
            OnNotifyFeedback(data, true);

            // The step runs on the compile task's thread; an exception from it leaves this method
            // and Compile and is handled by the fault continuation in OnProcessRequest.
            _lastStatus = methodName();

            data = new FeedbackCompileEventArgs(_lastStep, _lastStatus);
            OnNotifyFeedback(data, true);
        }

        /// <summary>
        /// This is written by Compile and by the fault continuation started with it, so it is true
        /// exactly while a compile run is in progress.
        /// </summary>
        public Boolean IsCompiling { get; private set; }


        /// <summary>
        /// Runs on a thread-pool task started by OnProcessRequest. IsCompiling is set on entry and
        /// cleared at the end, or by the continuation in OnProcessRequest when a step throws.
        /// </summary>
        private void Compile()
        {
            // Reset to Completed so an Error or Aborted status from an earlier run does not skip
            // this run's steps.
            IsCompiling = true;
            _lastStatus = Status.Completed;

            // Publishes the compiled event through EvtService before any step runs.
            EvtService.Publish(ConfigurationEventFactory.GetCompiled(true));

            // Log level is raised to Info for the run and set back to Warn at the end or in the
            // fault continuation.
            ConfigurationCompileHelper.SetLogLevel(LogLevel.Info);

            // Each step below is followed by an 80 ms pause on the task thread, except the final
            // save.
            Thread.Sleep(80);

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.InitDictionary, Steps.InizializingStructure);
            Thread.Sleep(80);

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CompileModbusMap, Steps.CalculatingModbusMap);
            Thread.Sleep(80);

            // The BACnet map step runs only for the three tool types listed; the Sb2Cpy24 step
            // below runs only for VMUC_EM_TCP and VMUC_EM_SER_TCP, and the DCT messages step for
            // every tool type except VMUC_8_5_EM.
            if ((CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.VMUC_8_4) ||
                (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.VMUC_EM_TCP) ||
                (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.VMUC_EM_SER_TCP)) {
                ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CompileBacnetMap, Steps.CalculatingBacnetMap);
                Thread.Sleep(80);
            }

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CompileLoRa, Steps.CompileLoRa);
            Thread.Sleep(80);

            if (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.VMUC_EM_SER_TCP ||
                CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.VMUC_EM_TCP) {
                ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CalculatingSb2Cpy24Data,
                    Steps.CalculatingSb2Cpy24Data);
                Thread.Sleep(80);
            }

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CompileWirelessParams, Steps.WirelessParameters);
            Thread.Sleep(80);

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CompileGroups, Steps.CalculatingGroups);
            Thread.Sleep(80);

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CalculatingDatabaseSignal,
                Steps.CalculatingDatabaseSignal);
            Thread.Sleep(80);

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CalculateChannels, Steps.CalculatingChannels);
            Thread.Sleep(80);

            // Validation runs after the calculation steps and before DCT messages, consumption,
            // the EEPROM table and saving, so an Error it returns stops all of those.
            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.ValidateConfiguration, Steps.ValidateConfiguration);
            Thread.Sleep(80);

            if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.VMUC_8_5_EM) {
                ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CalculatingDctMessages, Steps.CalculatingDctMessages);
                Thread.Sleep(80);
            }

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.UpdatingConsumption, Steps.UpdatingConsumption);
            Thread.Sleep(80);

            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.CompileEEpromTable, Steps.CompilingModulesEEprom);
            Thread.Sleep(80);

            // Saving is last, so it runs only if no earlier step returned Error and no abort was
            // requested.
            ExecuteStepAndNotifyFeedback(ConfigurationCompileHelper.SavingConfigurationFile, Steps.SavingConfigurationFile);

            ConfigurationCompileHelper.SetLogLevel(LogLevel.Warn);
            // Reached even after an Error or Aborted status, since those are returned rather than
            // thrown; only an exception skips this line.
            IsCompiling = false;
        }

        #endregion Compile

        internal Boolean AllowGeneratioNewId { get; set; }

        /// <summary>
        /// Instance counterpart of CurrentInstallation, used by Compile for the tool type checks.
        /// </summary>
        private Installation.Installation CurrInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        #region Tools Serialization

        /// <summary>
        /// Reads the whole file at path as text and deserializes it the same way as a token
        /// document.
        /// </summary>
        public static SerializableConfigurationCompileRoot GetSerializableVmucEmTcpRoot(string path)
        {            
            return Load(new StringBuilder(new StreamReader(path).ReadToEnd()));
        }

        private static SerializableConfigurationCompileRoot Load(StringBuilder theDoc)
        {
            // Wraps the StringBuilder in a reader that is disposed once deserialization returns or
            // throws.
            using (StringBuilderReader stream = new StringBuilderReader(theDoc)) {
                return LoadFromStreamReader(stream);
            }
        }

        private static SerializableConfigurationCompileRoot LoadFromStreamReader(TextReader stream)
        {
            // The as-cast gives null if the deserialized object is not a
            // SerializableConfigurationCompileRoot.
            return CreateXmlSerializer(null).Deserialize(stream) as SerializableConfigurationCompileRoot;
        }

        /// <summary>
        /// With null extraTypes it uses the single-argument XmlSerializer constructor; otherwise
        /// the given types are also made known to the serializer.
        /// </summary>
        private static XmlSerializer CreateXmlSerializer(Type[] extraTypes)
        {
            Type rootType = typeof(SerializableConfigurationCompileRoot);
            if (extraTypes == null) {
                return new XmlSerializer(rootType);
            }
            return new XmlSerializer(rootType, extraTypes);
        }

        private static string SaveToString(SerializableConfigurationCompileRoot serializableObject)
        {            
            // The serializer is built for the runtime type of the object passed in.
            XmlSerializer x = new XmlSerializer(serializableObject.GetType());            
            using (MemoryStream stream = new MemoryStream()) {
                // UTF-8 without a byte order mark, so the returned string does not start with a
                // BOM character.
                UTF8Encoding utf = new UTF8Encoding(false);
                using (XmlTextWriter xtw = new XmlTextWriter(stream, utf)) {
                    x.Serialize(xtw, serializableObject);                    
                    // GetBuffer returns the whole internal buffer, which can be longer than the
                    // written data, so only the first Length bytes are decoded.
                    return Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int) stream.Length);
                }
            }
        }

        #endregion
    }
}
