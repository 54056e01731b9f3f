namespace FENTATIA.Model.Management.ConfigurationCompile
{
    using System.Collections.Generic;
    using System.Linq;
    using Tokens.Requests;
    using FENTATIA.Model.Common;

    /// <summary>
    /// The address managers of the installation's Dupline networks (simple, smart and wireless),
    /// one per network, kept in step with the configured networks; requests go to the manager of
    /// the network they name.
    /// </summary>
    internal static class NetworksManager
    {
        private static readonly List<AddressManager> _managers = new List<AddressManager>();

        private static FENTATIA.Model.Installation.Installation CurInstallation => FENTATIA.Model.Installation.Installation.GetInstance();

        /// <summary>
        /// Adds a manager for each configured Dupline network that has none and drops the managers
        /// of networks that are gone.
        /// </summary>
        public static IList<AddressManager> GetManangedNetworks()
        {
            lock (_managers)
            {
                var networks = (CurInstallation.NetRepos as FENTATIA.Model.Installation.ConfiguredNetworksRepository)?.ConfiguredNetworks
                    .Where(n => n.NetworkType == NetworkTypes.Simple || n.NetworkType == NetworkTypes.Smart || n.NetworkType == NetworkTypes.WiDup)
                    .ToList();
                if (networks != null)
                {
                    _managers.RemoveAll(m => networks.All(n => n.Name != m.NetworkName));
                    foreach (var network in networks.Where(n => _managers.All(m => m.NetworkName != n.Name)))
                        _managers.Add(new AddressManagerDupline(network));
                }
                return _managers.ToList();
            }
        }

        private static AddressManager GetManager(string networkName)
        {
            return GetManangedNetworks().FirstOrDefault(m => m.NetworkName == networkName);
        }

        /// <summary>
        /// Puts a manager restored from a saved document in place of the one of its network.
        /// </summary>
        public static void RestoreAddressManager(AddressManagerDupline addressManager)
        {
            lock (_managers)
            {
                _managers.RemoveAll(m => m.NetworkName == addressManager.NetworkName);
                _managers.Add(addressManager);
            }
        }

        public static AddressRequestStatuses ProcessSetAddressRequest(ConfigurationCompileSetAddressRequest request)
        {
            return GetManager(request.TargetNetwork?.Name)?.ProcessSetAddressRequest(request) ?? AddressRequestStatuses.NotAvailable;
        }

        public static bool ReleaseAddress(ConfigurationCompileReleaseAddressRequest request)
        {
            return GetManager(request.Network?.Name)?.ReleaseAddress(request) ?? false;
        }

        public static IEnumerable<int> GetFreeAddresses(ConfigurationCompileGetFreeAddressListRequest request)
        {
            return GetManager(request.Network?.Name)?.GetFreeAddresses(request) ?? new List<int>();
        }

        public static IEnumerable<KeyValuePair<int, bool>> GetAddressesWithUse(ConfigurationCompileGetAllAddressListRequest request)
        {
            return GetManager(request.Network?.Name)?.GetAddressWithUse(request) ?? new List<KeyValuePair<int, bool>>();
        }

        public static int GetAddress(ConfigurationCompileGetAddressRequest request)
        {
            return GetManager(request.Network?.Name)?.ProcessGetAddressRequest(request) ?? Address.InvalidAddress;
        }

        /// <summary>
        /// The user asked to forget the previous compile: every address is freed.
        /// </summary>
        public static void UserReset()
        {
            foreach (var manager in GetManangedNetworks().OfType<AddressManagerDupline>())
            {
                foreach (var address in manager.ModuleAddresses.Concat(manager.InputChannels).Concat(manager.OutputChannels))
                    address.Reset();
            }
        }

        public static void Reset()
        {
            lock (_managers)
            {
                _managers.ForEach(m => m.Reset());
                _managers.Clear();
            }
        }
    }
}
