/*
 * Answers questions about modules and signals: network family, addresses, channels, and protocol
 * and port ids, mostly by asking shared singletons. Addresses and channels come from
 * ConfigurationCompileManager. Each call builds a get-address token for a network and a UId and
 * reads Address from the response. Networks are found through the Installation singleton's
 * NetRepos, and driver checks go through DriverDctManager. Results reflect what the configuration
 * compiler holds at call time, and every call repeats the lookup.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
using System;

namespace FENTATIA.Model.Extensions
{
    public static class ModuleExtensions
    {
        /// <summary>
        /// Gives the DriverDctManager singleton that IsDriverDct sends its request to.
        /// </summary>
        private static DriverDctManager DriverDctManager
        {
            get
            {
                return DriverDctManager.Instance;
            }
        }
        public static bool IsSimpleDuplineModuleSignal(this ISignal signal)
        {
            // A provider that is not an IModule gives false.
            if (!(signal.Provider is IModule))
            {
                return false;
            }
            return (signal.Provider as IModule).NetFamily == NetworkFamilies.SimpleDupline;
        }

        public static bool IsSubMasterCom(this string partNumber)
        {
            // Exact, case-sensitive comparison with the four listed COM part numbers.
            return partNumber.Equals("RS485COM1MASTER") || partNumber.Equals("RS485COM1SLAVE") || partNumber.Equals("RS485COM2MASTER") || partNumber.Equals("RS485COM2SLAVE");
        }

        public static bool IsSubMasterTcpIp(this string partNumber)
        {
            return partNumber.StartsWith("TCPIP");
        }

        public static bool IsSmartDuplineModuleSignal(this ISignal signal)
        {
            if (!(signal.Provider is IModule))
            {
                return false;
            }
            return (signal.Provider as IModule).NetFamily == NetworkFamilies.SmartDupline;
        } 

        public static byte AddressAsByte(this IModule module)
        {
            // A negative compiled address is clamped to 0 before the byte conversion.
            // Convert.ToByte throws OverflowException for values above 255.
            int compiledAddress = GetCompiledAddress(module);
            return Convert.ToByte(((compiledAddress < 0) ? 0 : compiledAddress));
        }

        public static string AddressAsLocalizedText(this IModule module)
        {
            // Localizes the network's OwnedNetwork string. When no network is found, an empty
            // string goes to LocalizeNetwork.
            return GetNetworkEnum(module).LocalizeNetwork();
        }

        public static bool HasDefaultAddress(this IModule module)
        {
            // An address of zero or less counts as default, which matches the clamping to 0 in
            // AddressAsByte.
            return GetCompiledAddress(module) <= 0;
        }

        public static byte ChannelAsByte(this ISignal signal)
        {
            // GetCompiledChannel returns null for diagnostic and state signals, for a missing
            // network and for an invalid address. Convert.ToByte turns a null int? into 0, so all
            // of these become channel 0.
            return Convert.ToByte(GetCompiledChannel(signal));
        }

        public static string GetNetworkEnum(this IModule module)
        {
            // A network that cannot be found gives an empty string instead of an error.
            INetwork network = Installation.Installation.GetInstance().NetRepos.GetNetwork(module);
            if (network == null)
            {
                return string.Empty;
            }
            return network.SubMaster.OwnedNetwork;
        }

        public static INetwork GetNetwork(this IModule module)
        {
            return Installation.Installation.GetInstance().NetRepos.GetNetwork(module);
        }

        public static int GetNetworkSubmasterId(this IModule module)
        {
            return Installation.Installation.GetInstance().NetRepos.GetNetwork(module).SubMaster.UId;            
        }

        public static int GetCompiledAddress(this IModule module)
        {
            // Asks for the module address by the module's UId on its network, and reads Address
            // without looking at IsAddressValid, unlike the channel methods.
            var tr = FENTATIA.Model.Management.ConfigurationCompile.TokenFactory.GetConfigurationCompileGetAddress(Installation.Installation.GetInstance().NetRepos.GetNetwork(module), module.UId, KindOfRequest.ModuleAddress);
            return (ConfigurationCompileManager.Instance.ProcessToken(tr) as ConfigurationCompileGetAddressResponse).Address;
        }

        public static int? GetCompiledDaliBallastAddress(this ISignal signal)
        {
            if (signal.Provider is IModule)
            {
                var module = signal.Provider as IModule;
                // Only modules with the two listed part numbers return an address. Any other
                // module returns null before any compiler request.
                if (module.PartNumber != "SB2DALI230" && module.PartNumber != "SB2DALIT8230")
                {
                    return null;
                }
                // Unlike GetCompiledAddress, this ModuleAddress request uses the signal's UId, so
                // the compiler answers for the signal and not for its module.
                var tr = FENTATIA.Model.Management.ConfigurationCompile.TokenFactory.GetConfigurationCompileGetAddress(Installation.Installation.GetInstance().NetRepos.GetNetwork(module), signal.UId, KindOfRequest.ModuleAddress);
                var getAddressResponse = ConfigurationCompileManager.Instance.ProcessToken(tr) as ConfigurationCompileGetAddressResponse;
                // Null is returned when the response is missing, of another type, or marked
                // invalid.
                if (getAddressResponse != null && getAddressResponse.IsAddressValid)
                {
                    return getAddressResponse.Address;
                }
            }
            return null;
        }

        public static int? GetCompiledChannel(this ISignal signal)
        {
            // Diagnostic and state signals have no compiled channel.
            if (signal.Direction == SignalDirections.Diagnostic || signal.Direction == SignalDirections.State)
            {
                return null;
            }

            // Input signals ask for an input channel, and any other direction still left asks for
            // an output channel.
            var kindOfRequest = (signal.Direction == SignalDirections.Input ? KindOfRequest.InChannel : KindOfRequest.OutChannel);

            var module = signal.Provider as Module;
            var network = Installation.Installation.GetInstance().NetRepos.GetNetwork(module);
            // If the module has no network, the signal has no channel.
            if (network == null)
            {
                return null;
            }
            var tr = FENTATIA.Model.Management.ConfigurationCompile.TokenFactory.GetConfigurationCompileGetAddress(network, signal.UId, kindOfRequest);

            var getAddressResponse = ConfigurationCompileManager.Instance.ProcessToken(tr) as ConfigurationCompileGetAddressResponse;
            int? result = null;
            if (getAddressResponse.IsAddressValid)
                result = getAddressResponse.Address;
            return result;
        }

        /// <summary>
        /// Works like GetCompiledChannel, but the caller supplies the network, so the repository
        /// lookup is skipped.
        /// </summary>
        public static int? GetCompiledChannelWithNetwork(this ISignal signal, INetwork currNetwork)
        {
            if (signal.Direction == SignalDirections.Diagnostic || signal.Direction == SignalDirections.State)
            {
                return null;
            }

            var kindOfRequest = (signal.Direction == SignalDirections.Input ? KindOfRequest.InChannel : KindOfRequest.OutChannel);

            var tr = FENTATIA.Model.Management.ConfigurationCompile.TokenFactory.GetConfigurationCompileGetAddress(currNetwork, signal.UId, kindOfRequest);

            var getAddressResponse = ConfigurationCompileManager.Instance.ProcessToken(tr) as ConfigurationCompileGetAddressResponse;
            int? result = null;
            if (getAddressResponse.IsAddressValid)
                result = getAddressResponse.Address;
            return result;
        }

        /// <summary>
        /// Maps the network family to a protocol id: ModbusRTU 0, SmartDupline 1, SimpleDupline 2,
        /// WiDupline 3 or 4 depending on IsWiV1Module, and ModbusTCP 35. Any other family gives -1.
        /// </summary>
        public static int GetProtocolId(this IModule module)
        {
            var findNetProtocol = -1;
            switch (module.NetFamily)
            {
                case NetworkFamilies.ModbusRTU:
                    findNetProtocol = 0;
                    break;
                case NetworkFamilies.SmartDupline:
                    findNetProtocol = 1;
                    break;
                case NetworkFamilies.SimpleDupline:
                    findNetProtocol = 2;
                    break;
                case NetworkFamilies.WiDupline:
                    if (module.PartNumber.IsWiV1Module())
                    {
                        findNetProtocol = 3;
                    }
                    else
                    {
                        findNetProtocol = 4;
                    }
                    break;
                case NetworkFamilies.ModbusTCP:
                    findNetProtocol = 35;
                    break;
            }
            return findNetProtocol;
        }

        public static int GetPortId(this IModule module)
        {
            var findPort = -1;
            // GetNetwork queries the repository on each call here. An RTU network named COM_1
            // gives 1 and COM_2 gives 2; any other RTU name, and any unlisted network type, stays
            // -1.
            switch (module.GetNetwork().NetworkType)
            {
                case NetworkTypes.ModubsRtu:
                    if (module.GetNetwork().Name.Equals("COM_1"))
                    {
                        findPort = 1;
                    }
                    if (module.GetNetwork().Name.Equals("COM_2"))
                    {
                        findPort = 2;
                    }
                    break;
                case NetworkTypes.Simple:
                case NetworkTypes.Smart:
                case NetworkTypes.WiDup:
                    findPort = 3;
                    break;
                case NetworkTypes.ModbusTcp:
                    findPort = 4;
                    break;
            }
            return findPort;
        }

        public static bool IsDriverDct(this IModule module)
        {
            // Asks DriverDctManager whether the driver id, configuration id and driver version
            // identify an instrument. A missing response, or one of another type, counts as false.
            var resIsModule = DriverDctManager.ProcessToken(FENTATIA.Model.Management.Import.ModBus.Instruments.TokenFactory.IsInstrumentRequest(module.DctDriverInfo.IdDriver, module.DctDriverInfo.IdConfiguration, module.DctDriverInfo.DriverVersion)) as IsInstrumentResponse;
            return resIsModule != null && resIsModule.IsInstrument;
        }

        public static bool IsLoRa(this IModule module)
        {
            return module is IModuleLoRa;
        }
    }
}
