/*
 * A discovered submaster that groups the discovered modules behind it and keeps candidate
 * installation submasters for matching. Binding it to an installation submaster copies that
 * submaster's network, empties the candidate list and tells each child module to refresh its
 * network and owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    public class DiscoveredSubmaster : Discovered
    {
        private string _ownedNetwork;

        public string OwnedNetwork
        {
            get { return _ownedNetwork; }
            set
            {
                if (_ownedNetwork != value)
                {
                    _ownedNetwork = value;
                    OnPropertyChanged(nameof(OwnedNetwork));
                }
            }
        }

        public IList<DiscoveredModule> Modules { get; protected set; }

        public DiscoveredSubmaster() : base()
        {
            // Stays "Undefined" until a bound submaster supplies its network.
            _ownedNetwork = "Undefined";
            Modules = new List<DiscoveredModule>();
            MatchingSubmasters = new List<Model.Interfaces.IModuleSubMasterBase>();
        }

        public IList<Model.Interfaces.IModuleSubMasterBase> MatchingSubmasters { get; private set; }

        /// <summary>
        /// Its own Id, which the child modules also report as their OwnerId.
        /// </summary>
        public override int OwnerId => Id;

        protected override void OnBoundElementChanged(Model.Interfaces.IModule iModule)
        {
            // Only an IModuleSubMasterBase binding is handled; setting the binding to null or to
            // another module type leaves the network and the candidates as they are.
            if(iModule is Model.Interfaces.IModuleSubMasterBase)
            {
                var assignedSubmaster= iModule as Model.Interfaces.IModuleSubMasterBase;
                OwnedNetwork = assignedSubmaster.OwnedNetwork;
                MatchingSubmasters.Clear();
                OnPropertyChanged(nameof(MatchingSubmasters));
                foreach (DiscoveredModule module in Modules)
                {
                    module.NotifySubMasterUpdate();
                }
            }                    
        }

        /// <summary>
        /// Raises the change only when the submaster was among the candidates.
        /// </summary>
        internal void RemoveFromCandidate(Model.Interfaces.IModuleSubMasterBase assignedSubmaster)
        {
            if (MatchingSubmasters.Contains(assignedSubmaster))
            {
                MatchingSubmasters.Remove(assignedSubmaster);
                OnPropertyChanged(nameof(MatchingSubmasters));
            }
        }
    }
}
