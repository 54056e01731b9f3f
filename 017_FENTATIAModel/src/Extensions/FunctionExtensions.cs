/*
 * Resolves the bus addresses that a smart light function refers to through its additional ids
 * (zone master, two zone slaves, group adjustment and five outputs). Every method follows the same
 * path: it returns null when the relevant connector consumes no signals, otherwise it takes the
 * first consumed signal, looks it up in the installation singleton to reach the providing module,
 * and asks for that module's network. It then builds a get-address token for the id and the
 * network and hands it to the configuration compile manager singleton. The address comes back only
 * when the response marks it valid. The zone and group ids are resolved as module addresses, the
 * outputs as output channels.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Extensions
{
    public static class FunctionExtensions
    {
        /// <summary>
        /// Returns the module address of the zone master id, or null when the controller output has
        /// no consumed signal or the compiler reports the address as invalid.
        /// </summary>
        public static int? GetAddressZoneMaster(this FnSmartLight fx)
        {
            // Without a consumed signal there is no module from which to find the network, so the
            // lookup is skipped.
            if (fx.ControllerOutput.ConsumedSignalsCount()==0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            // Only the first consumed signal is used; any further signals on the controller output
            // do not affect which network is queried.
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            // The installation indexer maps the signal id to its signal, whose provider is the
            // module that sits on the network to search.
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;            

            // The id is resolved inside the network of that module, so the same id can give
            // different addresses on different networks.
            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.ZoneMaster.Value, KindOfRequest.ModuleAddress);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;
            
            int? value = null;
            // An invalid response leaves the result null, so callers cannot tell a missing signal
            // from an unresolved id.
            if(response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Same as the zone master lookup, but for the first zone slave id, resolved as a module
        /// address through the controller output's first signal.
        /// </summary>
        public static int? GetAddressZoneSlave1(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.ZoneSlave1.Value, KindOfRequest.ModuleAddress);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Same as the zone master lookup, but for the second zone slave id.
        /// </summary>
        public static int? GetAddressZoneSlave2(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.ZoneSlave2.Value, KindOfRequest.ModuleAddress);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Unlike the other lookups, both the guard and the network come from the group adjustment
        /// connector, not the controller output. For example, a function with signals on its
        /// controller output but none on its group adjustment gets null here, while its zone
        /// lookups still run.
        /// </summary>
        public static int? GetAddresGroupAdjustment(this FnSmartLight fx)
        {
            if (fx.GroupAdjustment.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            // The first signal of the group adjustment connector picks the module, and so the
            // network, for the query.
            var firstConsumedSignalId = fx.GroupAdjustment.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.GroupAdjustment.Value, KindOfRequest.ModuleAddress);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Output ids are resolved with the output channel request kind, so the result is a channel
        /// number rather than a module address. The network still comes from the controller
        /// output's first signal.
        /// </summary>
        public static int? GetAddressOutput1(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            // The request kind here, OutputChannel, is what separates the output lookups from the
            // zone lookups, which use ModuleAddress.
            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.Output1.Value, KindOfRequest.OutputChannel);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Same as the first output lookup, for the second output id.
        /// </summary>
        public static int? GetAddressOutput2(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.Output2.Value, KindOfRequest.OutputChannel);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Same as the first output lookup, for the third output id.
        /// </summary>
        public static int? GetAddressOutput3(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.Output3.Value, KindOfRequest.OutputChannel);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Same as the first output lookup, for the fourth output id.
        /// </summary>
        public static int? GetAddressOutput4(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.Output4.Value, KindOfRequest.OutputChannel);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }

        /// <summary>
        /// Same as the first output lookup, for the fifth output id.
        /// </summary>
        public static int? GetAddressOutput5(this FnSmartLight fx)
        {
            if (fx.ControllerOutput.ConsumedSignalsCount() == 0)
            {
                return null;
            }
            var inst = Installation.Installation.GetInstance();
            var firstConsumedSignalId = fx.ControllerOutput.ConsumedSignals()[0].SignalId;
            var module = (inst[firstConsumedSignalId] as ModuleSignal).Provider as Module;

            var request = TokenFactory.GetConfigurationCompileGetAddress(inst.NetRepos.GetNetwork(module), fx.AdditionalIds.Output5.Value, KindOfRequest.OutputChannel);

            var response = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileGetAddressResponse;

            int? value = null;
            if (response.IsAddressValid)
            {
                value = response.Address;
            }

            return value;
        }
    }
}
