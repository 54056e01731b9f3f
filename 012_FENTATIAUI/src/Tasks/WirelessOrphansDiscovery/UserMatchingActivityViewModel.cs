/*
 * Builds the discovered-item list for a user-matching activity from the parent discovery task's
 * submasters and their modules. Each submaster and each module becomes a DiscoveredItemViewModel,
 * which holds InstallationCandidateViewModel entries for its matching installation elements.
 * UpdateItemsRelatedTo copies a submaster's network to its modules. InsertInInstallation adds an
 * item to the installation through the task and binds the item to the new module.
 */
using System.Collections.ObjectModel;
using System.Linq;

using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.WirelessOrphansDiscovery;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class UserMatchingActivityViewModel : BaseActivityViewModel
    {
        #region [Constructors]
        public UserMatchingActivityViewModel(ActivityUserMatching activity)
            : base(activity)
        {
            DiscoveredItems = new ObservableCollection<DiscoveredItemViewModel>();
            UpdateItems();
        }
        #endregion

        #region [Properties]
        public ActivityUserMatching TypedModel => Model as ActivityUserMatching;
        private ObservableCollection<DiscoveredItemViewModel> discoveredItems;
        public ObservableCollection<DiscoveredItemViewModel> DiscoveredItems
        {
            get { return discoveredItems; }
            private set
            {
                // Assigning the same collection again raises no PropertyChanged.
                if (Equals(discoveredItems, value))
                    return;
                discoveredItems = value;
                OnPropertyChanged("DiscoveredItems");
            }
        }

        public FENTATIA.Model.Tasks.WirelessOrphansDiscovery.Task DiscoveryTask => Model.ParentTask as FENTATIA.Model.Tasks.WirelessOrphansDiscovery.Task;
        #endregion
        public void UpdateItems()
        {
            // If the parent task is not a discovery task, the list is left as it is, which is
            // empty right after construction.
            if (DiscoveryTask == null)
            {
                return;
            }
            // The list is rebuilt from scratch after RefreshData, so items from an earlier call do
            // not remain.
            DiscoveredItems.Clear();
            DiscoveryTask.RefreshData();
            foreach (DiscoveredSubmaster submaster in DiscoveryTask.SubMasters)
            {
                var vm = new DiscoveredItemViewModel(submaster);
                DiscoveredItems.Add(vm);
                foreach (IModuleSubMasterBase subMaster in submaster.MatchingSubmasters)
                {
                    var matchingItem = new InstallationCandidateViewModel(subMaster);
                    vm.AddMatchingItem(matchingItem);
                }
                foreach (DiscoveredModule module in submaster.Modules)
                {
                    var item = new DiscoveredItemViewModel(module);

                    // A module whose Id is already listed is not added again. Its matching
                    // candidates are still attached to the new item, which stays out of the list.
                    if (!DiscoveredItems.Any(m => m.Id == module.Id))
                    {
                        // ActionNumber 0 marks a module whose SIN already belongs to a listed item
                        // with a positive Id.
                        if (DiscoveredItems.Any(m => m.Sin == module.SinAsString && m.Id > 0))
                        {
                            item.ActionNumber = 0;
                        }

                        DiscoveredItems.Add(item);
                    }

                    foreach (IModule installationModule in module.MatchingModules)
                    {
                        var matchingItem = new InstallationCandidateViewModel(installationModule);
                        item.AddMatchingItem(matchingItem);
                    }
                }
            }
        }

        internal void UpdateItemsRelatedTo(DiscoveredItemViewModel updatedViewModel)
        {
            if (updatedViewModel.IsSubmaster)
            {
                // ToList takes a snapshot of the matching modules before their Network is changed.
                foreach (DiscoveredItemViewModel itemToChange in DiscoveredItems.Where(m => !m.IsSubmaster && m.IdParent == updatedViewModel.Id).ToList())
                {
                    itemToChange.Network = updatedViewModel.Network;
                }
            }
        }

        internal void InsertInInstallation(DiscoveredItemViewModel vmToAdd)
        {
            // An item without a valid part number is not inserted, and its binding stays
            // unchanged.
            if (vmToAdd.HasValidPartNumber)
            {
                IModule newModule = DiscoveryTask.AddDiscovered(vmToAdd.Discovered);
                vmToAdd.SetNewBoundElement(newModule);
            }
        }
    }
}
