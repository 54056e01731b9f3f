using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Tells, for each configured network (keyed by its name, as the sub-master owns it), how the
    /// given locations and modules use it: a location that holds a module of the network takes the
    /// network's load (SubNetwork below 90%, PartialFull from 90%, Full at 100%), a location with
    /// such a module only below it is Child, any other is NotConsumed. A module is SubNetwork, or its
    /// network's load state, when it belongs to the network.
    /// </summary>
    public class LocationNetworkConsumedHelper
    {
        public enum ElementState
        {
            NotConsumed,
            SubNetwork,
            Child,
            PartialFull,
            Full
        }

        private static readonly LocationNetworkConsumedHelper _helper = new LocationNetworkConsumedHelper();

        public static LocationNetworkConsumedHelper GetInstance()
        {
            return _helper;
        }

        public Dictionary<string, Dictionary<int, ElementState>> GetConsumedState(IEnumerable<int> locationsUids, IEnumerable<int> modulesUids)
        {
            var installation = Installation.Installation.GetInstance();
            var result = new Dictionary<string, Dictionary<int, ElementState>>();
            foreach (INetwork network in installation.NetRepos.ConfiguredNetworks.Where(n => n.SubMaster != null))
            {
                var modules = network.GetModules().Concat(new IModule[] { network.SubMaster }).ToList();
                var usedState = GetUsedState(network);
                var holding = new HashSet<int>(modules.Where(m => m.CurrentLocation != null).Select(m => m.CurrentLocation.UId));
                var above = new HashSet<int>();
                foreach (var module in modules.Where(m => m.CurrentLocation != null))
                {
                    for (var parent = module.CurrentLocation.Parent; parent != null; parent = parent.Parent)
                    {
                        above.Add(parent.UId);
                    }
                }

                var states = new Dictionary<int, ElementState>();
                foreach (var locationUid in locationsUids)
                {
                    states[locationUid] = holding.Contains(locationUid) ? usedState
                        : above.Contains(locationUid) ? ElementState.Child
                        : ElementState.NotConsumed;
                }
                var moduleUids = new HashSet<int>(modules.Select(m => m.UId));
                foreach (var moduleUid in modulesUids)
                {
                    states[moduleUid] = moduleUids.Contains(moduleUid) ? usedState : ElementState.NotConsumed;
                }
                result[network.SubMaster.OwnedNetwork] = states;
            }
            return result;
        }

        private static ElementState GetUsedState(INetwork network)
        {
            var info = network.GetAddressManagerInfo();
            if (info == null)
            {
                return ElementState.SubNetwork;
            }
            switch (info.Load)
            {
                case NetworkLoad.Max:
                    return ElementState.Full;
                case NetworkLoad.Heavy:
                    return ElementState.PartialFull;
                default:
                    return ElementState.SubNetwork;
            }
        }
    }
}
