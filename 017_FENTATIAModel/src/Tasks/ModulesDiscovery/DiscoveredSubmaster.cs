using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.ModulesDiscovery


{
    /// <summary>
    /// DiscoveredSubmaster describes a DiscoveredSubmaster seen on PROGRAM bus not yet affelated to a dev item.
    /// </summary>
    public class DiscoveredSubmaster : Discovered
    {
        private string _ownedNetwork;

        public DiscoveredSubmaster()
        {
            // Placeholder until a sub-controller is bound; the setter only raises a notification
            // when the value actually changes.
            _ownedNetwork = "Undefined";
            Modules = new List<DiscoveredModule>();
            MatchingSubmasters = new List<IModuleSubMasterBase>();
        }

        /// <summary>
        /// Gets or sets the network owned by the submaster.
        /// </summary>
        public string OwnedNetwork { get { return _ownedNetwork; } set { if (_ownedNetwork != value) { _ownedNetwork = value; OnPropertyChanged(nameof(OwnedNetwork)); } } }
        /// <summary>
        /// Gets list of themodules owned by this submaster.
        /// </summary>
        public IList<DiscoveredModule> Modules { get; protected set; }
        /// <summary>
        /// Gets the candidate in Local db list for matching submaster
        /// </summary>
        public IList<IModuleSubMasterBase> MatchingSubmasters { get; private set; }
        /// <summary>
        /// We return just ne Id for OwnerID since a submaster own nothing
        /// </summary>
        public override int OwnerId { get { return Id; } }

        /// <summary>
        /// Runs when this entry is bound to a module; anything that is not a sub-controller is
        /// ignored and leaves the network, candidates and modules untouched.
        /// </summary>
        protected override void OnBoundElementChanged(IModule iModule)
        {
            // Notify all modules we are now connected to a local or remote submster so we can perform extra load
            if (iModule is IModuleSubMasterBase)
            {
                var iSubmBase = iModule as IModuleSubMasterBase;
                // The network must be taken over before the modules are notified, so each module
                // sees the bound network when it reloads.
                OwnedNetwork = iSubmBase.OwnedNetwork;
                // Once bound, the candidate list is emptied, because there is nothing left to
                // match.
                MatchingSubmasters.Clear();
                OnPropertyChanged(nameof(MatchingSubmasters));
                foreach (var mod in Modules)
                {
                    mod.NotifySubMasterUpdate();
                }
            }
        }

        internal void RemoveFromCandidate(IModuleSubMasterBase assignedSubmaster)
        {
            // The Contains guard means that removing a sub-controller that is not a candidate
            // raises no change notification.
            if (MatchingSubmasters.Contains(assignedSubmaster))
            {
                MatchingSubmasters.Remove(assignedSubmaster);
                OnPropertyChanged(nameof(MatchingSubmasters));
            }
        }
    }
}
