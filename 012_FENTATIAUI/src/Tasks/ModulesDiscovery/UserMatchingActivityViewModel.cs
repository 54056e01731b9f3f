/*
 * View model for the user-matching activity of module discovery that flattens the discovery task's
 * submasters and their modules into one DiscoveredItems list. UpdateItems rebuilds that list from
 * the parent task, adding each submaster followed by its modules and attaching a candidate view
 * model for every matching submaster or module. The constructor creates the empty collection
 * before the first UpdateItems, which relies on it being non-null.
 */
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.ModulesDiscovery;

namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    public class UserMatchingActivityViewModel : BaseActivityViewModel
    {
        private ObservableCollection<DiscoveredItemViewModel> discoveredItems;

		public UserMatchingActivityViewModel(ActivityUserMatching activity) : base(activity) 
		{
            this.DiscoveredItems = new ObservableCollection<DiscoveredItemViewModel>();
			UpdateItems();
		}

        public ActivityUserMatching TypedModel { get { return this.Model as ActivityUserMatching; } }
        public ObservableCollection<DiscoveredItemViewModel> DiscoveredItems
        {
            get { return this.discoveredItems; }
            private set
            {
                // ObservableCollection compares by reference, so only assigning a different
                // instance raises a change.
                if (Equals(this.discoveredItems, value))
                {
                    return;
                }

                this.discoveredItems = value;
                this.OnPropertyChanged();
            }
        }

        public Task DiscoveryTask { get { return this.Model.ParentTask as Task; } }

		public void UpdateItems()
        {
            // When the parent task is missing or is not a discovery Task, the list is left as it
            // is.
            if(this.DiscoveryTask == null)
            {
                return;
            }

            // The list is cleared in place, so bound views see removals and additions rather than
            // a new collection.
            this.DiscoveredItems.Clear();
            foreach (DiscoveredSubmaster subMaster in this.DiscoveryTask.SubMasters)
            {
                DiscoveredItemViewModel subMasterViewModel = new DiscoveredItemViewModel(subMaster);
                // Items whose Id is already in the list are not added again; the check scans the
                // whole list for every submaster and module.
                if (this.DiscoveredItems.All(m => m.Id != subMaster.Id))
                {
                    this.DiscoveredItems.Add(subMasterViewModel);
                }

                // AttachedModules is the count of the submaster's Modules collection.
                subMasterViewModel.AttachedModules = subMaster.Modules.Count;
                foreach (IModuleSubMasterBase matchingSubmaster in subMaster.MatchingSubmasters)
                {
                    InstallationCandidateViewModel candidateViewModel = new InstallationCandidateViewModel(matchingSubmaster);
                    subMasterViewModel.AddMatchingItem(candidateViewModel);
                }

                foreach (DiscoveredModule module in subMaster.Modules)
                {
                    DiscoveredItemViewModel moduleViewModel = new DiscoveredItemViewModel(module);
                    if (this.DiscoveredItems.All(m => m.Id != moduleViewModel.Id))
                    {
                        this.DiscoveredItems.Add(moduleViewModel);
                    }
                    
                    foreach (IModule matchingModule in module.MatchingModules)
                    {
                        InstallationCandidateViewModel candidateViewModel = new InstallationCandidateViewModel(matchingModule);
                        moduleViewModel.AddMatchingItem(candidateViewModel);
                    }
                }
            }
        }

        FENTATIA.Model.Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }
    }
}
