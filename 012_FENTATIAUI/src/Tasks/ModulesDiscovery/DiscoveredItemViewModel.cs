/*
 * Wraps one discovered module or submaster for display in a grid row. Most displayed values are
 * read straight from the wrapped Discovered item, and PropertyChanged is raised through the
 * application dispatcher. UpdateDiscovered swaps the wrapped item, moves the change subscription
 * to it, empties the candidate list and recomputes the row action. When the item later reports new
 * MatchingModules or MatchingSubmasters, the candidate list is rebuilt from them and the action
 * recomputed, so ActionNumber follows the item's binding and matches. SetLocationId and
 * SetNewBoundElement write to the item and then raise every property that reads from it, while
 * ActivityViewModel only forwards its activity to BaseActivityViewModel.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Data;

using System.Collections.ObjectModel;

using FENTATIA.UI.Controls;

using FENTATIA.Model.Tasks;

using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Factories;
using FactoryModule = FENTATIA.Model.Core.Modules.FactoryModule;

using FENTATIA.Model.Tasks.ModulesDiscovery;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    public class ActivityViewModel : BaseActivityViewModel
    {
        public ActivityViewModel(BaseActivity activity)
            : base(activity)
        {

        }

    }

    public class DiscoveredItemViewModel : INotifyPropertyChanged
    {
		/// <summary>
		/// Row action codes published through ActionNumber; UpdateAction chooses among the not
		/// visible, add and link codes, while ActionNumber's setter stores whatever code it is
		/// given.
		/// </summary>
		private const int ROW_ACT_NON_VISIBLE = 0;
		private const int ROW_ACT_ADD = 1;
		private const int ROW_ACT_CHANGE_NETWORK = 2;
		private const int ROW_ACT_LINK_MODULE = 3;

		/// <summary>
		/// The wrapped item; it stays null when the constructor receives something that is neither
		/// a DiscoveredModule nor a DiscoveredSubmaster.
		/// </summary>
		protected Discovered _discovered;
        private int _actionNumber;

        protected int _id;
        protected int _idParent;
        protected string _sin;
        private string _fwRevision;
        private string _imagePath;
        /// <summary>
        /// Set by the typed UpdateDiscovered overloads from the item's type; it drives the
        /// bracketed suffix in PartNumber and the exemption in IsRowDisable.
        /// </summary>
        private bool _isSubMaster = false;
        /// <summary>
        /// Shown in brackets after a submaster's part number.
        /// </summary>
        private int _attachedModules;

        protected string _name;
        protected bool _hasCandidates;

        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The handler is copied before queuing, so the raise reaches the subscribers present at
		/// call time; InvokeIfRequired routes it through Application.Current.Dispatcher at Normal
		/// priority, and with no subscribers the queued action does nothing.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;

		    Application.Current.Dispatcher.InvokeIfRequired(() =>
		    {
				if ((handler != null))
				{
					handler(this, new PropertyChangedEventArgs(propertyName));
				}
		    },
			DispatcherPriority.Normal);
		}

        #region Properties

        public Discovered Discovered
        {
            get
            {
                return _discovered;
            }
        }

		/// <summary>
		/// Leaves every field unset, so a derived type must call UpdateDiscovered before Id, Sin,
		/// Name or any other property that dereferences the item is read.
		/// </summary>
		protected DiscoveredItemViewModel()
		{

		}


        /// <summary>
        /// Chooses the typed overload from the runtime type, testing for a submaster first; any
        /// other type leaves both the item and MatchingInstallationItems null, so HasCandidates
        /// reports false.
        /// </summary>
        public DiscoveredItemViewModel(Discovered disco)
        {
            if (disco is DiscoveredSubmaster)
                UpdateDiscovered(disco as DiscoveredSubmaster);
            else if(disco is DiscoveredModule)
                UpdateDiscovered(disco as DiscoveredModule);   
        }

        public DiscoveredItemViewModel(DiscoveredSubmaster subMaster)
        {
            UpdateDiscovered(subMaster);
        }

        public DiscoveredItemViewModel(DiscoveredModule module)
        {
            UpdateDiscovered(module);
        }

        private DiscoveredModule GetDiscoveredModule()
        {

            return _discovered as DiscoveredModule;
        }

        private DiscoveredSubmaster GetDiscoveredSubmaster()
        {

            return _discovered as DiscoveredSubmaster;
        }


        /// <summary>
        /// Updates the discovered item keeping the type intact
        /// </summary>
        /// <param name="discovered">Discovered item to be updated</param>
        public void UpdateDiscovered(Discovered discovered)
        {
            // Tests DiscoveredModule before DiscoveredSubmaster; an item of neither type replaces
            // nothing, yet the refresh below still runs.
            if (discovered is DiscoveredModule)
                UpdateDiscovered(discovered as DiscoveredModule);
            else if (discovered is DiscoveredSubmaster)
                UpdateDiscovered(discovered as DiscoveredSubmaster);
            // An empty property name tells WPF bindings that every property may have changed, so
            // all read-through values are fetched again from the new item.
            OnPropertyChanged(String.Empty);
        }

        /// <summary>
        /// Resets the row for a module: records the type and image, moves the subscription, empties
        /// the candidates and recomputes the action. The list is refilled only when the item raises
        /// a MatchingModules change or AddMatchingItem is called.
        /// </summary>
        private void UpdateDiscovered(DiscoveredModule module)
        {
			// remove eventhandler matchingmodule or matchingitems last will cause empty ui
			if (_discovered != null)
				_discovered.PropertyChanged -= OnDiscoveredPropertyChanged;

            _isSubMaster = false;
            // The image is chosen by DescriptiveInformationHelper from the raw part number, before
            // any hyphen replacement.
            _imagePath = DescriptiveInformationHelper.GetModuleImagePathByPartNumber(module.PartNumber);
            _discovered = module;

			// Initialize the match item collection and fill it with the corresponding matching items
			_discovered.PropertyChanged += OnDiscoveredPropertyChanged;
			// Clearing reuses the same collection instance, so anything bound to
			// MatchingInstallationItems keeps it and sees the Clear; only the first call creates
			// the list, through the setter that raises MatchingInstallationItems and
			// HasCandidates.
			if (MatchingInstallationItems == null)
				MatchingInstallationItems = new ObservableCollection<InstallationCandidateViewModel>();
			else
				MatchingInstallationItems.Clear();
            
            // Recomputed from the new item's BoundElement and match list; ActionNumber is raised
            // only if the code changes.
            UpdateAction();
        }

		/// <summary>
		/// Only the two match-list property names are handled. A MatchingModules change on a
		/// submaster, or a MatchingSubmasters change on a module, empties the list without
		/// refilling it, because the type check fails.
		/// </summary>
		private void OnDiscoveredPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "MatchingModules")
			{
				MatchingInstallationItems.Clear();
				// Each matching module becomes one candidate view model, in the item's order.
				if (_discovered is DiscoveredModule)
					foreach (IModule mod in (_discovered as DiscoveredModule).MatchingModules)
						MatchingInstallationItems.Add(new InstallationCandidateViewModel(mod));
				// HasCandidates is computed from the list count, so it needs its own notification
				// after the rebuild.
				OnPropertyChanged("HasCandidates");
				UpdateAction();
			}
			else if (e.PropertyName == "MatchingSubmasters")
			{
				MatchingInstallationItems.Clear();
				if (_discovered is DiscoveredSubmaster)
					foreach (IModuleSubMasterBase mod in (_discovered as DiscoveredSubmaster).MatchingSubmasters)
						MatchingInstallationItems.Add(new InstallationCandidateViewModel(mod));
				OnPropertyChanged("HasCandidates");
				UpdateAction();
			}
		}

        /// <summary>
        /// Follows the same sequence as the module overload, but marks the row as a submaster,
        /// which turns on the bracketed count in PartNumber and exempts the row from IsRowDisable.
        /// </summary>
        private void UpdateDiscovered(DiscoveredSubmaster subMaster)
        {
			// remove eventhandler matchingmodule or matchingitems last will cause empty ui
			if (_discovered != null)
				_discovered.PropertyChanged -= OnDiscoveredPropertyChanged;

            _isSubMaster = true;
            _imagePath = DescriptiveInformationHelper.GetModuleImagePathByPartNumber(subMaster.PartNumber);
            _discovered = subMaster;

			// Initialize the match item collection and fill it with the corresponding matching items
			_discovered.PropertyChanged += OnDiscoveredPropertyChanged;
			if (MatchingInstallationItems == null)
				MatchingInstallationItems = new ObservableCollection<InstallationCandidateViewModel>();
			else
				MatchingInstallationItems.Clear();

            UpdateAction();
        }

        /// <summary>
        /// Both item types follow the same rule. A bound item gets ROW_ACT_NON_VISIBLE; an unbound
        /// item with at least one match gets ROW_ACT_LINK_MODULE; an unbound item with a null or
        /// empty match list gets ROW_ACT_ADD. Example: an unbound module with two MatchingModules
        /// yields 3, and once SetNewBoundElement assigns a non-null BoundElement it yields 0.
        /// </summary>
        private void UpdateAction()
        {
			// The previous code is kept so that ActionNumber is raised only on a real change.
			int oldValue = _actionNumber;

            // If the item is of neither type, _actionNumber keeps its previous value.
            if (_discovered is DiscoveredModule)
            {
                DiscoveredModule discoveredModule = _discovered as DiscoveredModule;
                
                //If originally Discovered was already linked to a module, resume the action as nothing
                if (discoveredModule.BoundElement != null)
                {
					_actionNumber = ROW_ACT_NON_VISIBLE;
                }
                //if DsicoverdModule has Matching modules, suggest linking with existing modules
                else if (discoveredModule.MatchingModules != null && discoveredModule.MatchingModules.Count > 0)
                {
					_actionNumber = ROW_ACT_LINK_MODULE;
                }
                else 
                {
					_actionNumber = ROW_ACT_ADD;
                }
                
            }
            else if (_discovered is DiscoveredSubmaster)
            {
                DiscoveredSubmaster discoveredModule = _discovered as DiscoveredSubmaster;

				if (discoveredModule.BoundElement != null)
				{
					_actionNumber = ROW_ACT_NON_VISIBLE;
				}
				else if (discoveredModule.MatchingSubmasters != null && discoveredModule.MatchingSubmasters.Count > 0)
				{
					_actionNumber = ROW_ACT_LINK_MODULE;
				}
				else
				{
					_actionNumber = ROW_ACT_ADD;
				}
            }


			if (oldValue != _actionNumber)
				OnPropertyChanged("ActionNumber");
        }

        private bool GetIfChangeableModule(DiscoveredModule modDis)
        {
			bool ret = false;

			foreach (IModule module in modDis.MatchingModules)
			{
				if (module.FormattedSin.Equals(modDis.SinAsString))
				{
					ret = true;
				}
			}

			if (ret)    // si se encontro dentro de este address 
			{
				switch (modDis.PartNumber)
				{
					case "SH2ROAC224":
						ret = false;
						break;
					case "SH2RODC224":
						ret = false;
						break;
					case "SHDRODC230":
						ret = false;
						break;
					default:
						ret = true;
						break;
				}
			}

			return ret;
        }

        private void RefreshNetwork()
        {
        }

        /// <summary>
        /// Appends one candidate without touching ActionNumber. The list must already exist, which
        /// holds once a typed UpdateDiscovered has run; a later match-list change or
        /// UpdateDiscovered clears what was added here.
        /// </summary>
        public void AddMatchingItem(InstallationCandidateViewModel matchToAdd)
        {
            MatchingInstallationItems.Add(matchToAdd);
            OnPropertyChanged("HasCandidates");
        }

        /// <summary>
        /// Returns the instance from DescriptiveInformationHelper.GetInstance on every read.
        /// </summary>
        protected DescriptiveInformationHelper PartNumberHelper
        {
            get
            {
                return FENTATIA.Model.Helpers.DescriptiveInformationHelper.GetInstance();
            }
        }
   
        public string Network
        {
            get
            {
                // Returned when there is no recognised item; this is the same literal that
                // IsRowDisable tests for.
                string ret = "Undefined";

                if (_discovered is DiscoveredModule)
                {
                    // A module reports its Network, a submaster its OwnedNetwork.
                    return GetDiscoveredModule().Network;
                }
                else if (_discovered is DiscoveredSubmaster)
                {
                    return GetDiscoveredSubmaster().OwnedNetwork;
                }

                return ret;
            }

            set
            {
                if (String.Equals(Network, value, StringComparison.Ordinal))
                {
                   return;
                }

                OnPropertyChanged("IsRowDisable");
                OnPropertyChanged("NetworkName");
                OnPropertyChanged("Network");
            }
        }

        /// <summary>
        /// True only for non-submaster rows whose network text is exactly "Undefined", whether that
        /// text comes from the module itself or from having no recognised item. Example: a module
        /// whose Network is "Undefined" gives true, while any submaster gives false.
        /// </summary>
        public bool IsRowDisable
        {
            get
            {
                return Network == "Undefined" && IsSubmaster == false;
            }

            set
            {
                if (IsRowDisable == value)
                    return;

                OnPropertyChanged("IsRowDisable");
            }

        }

        public string NetworkName
        {
            get
            {
                // Localized form of Network through the LocalizeNetwork extension; GetFilter's
                // text search looks at this name, not the raw Network.
                return Network.LocalizeNetwork();
            }
            set
            {
                if (String.Equals(NetworkName, value, StringComparison.Ordinal))
                {
                    return;
                }

                OnPropertyChanged("NetworkName");
            }
        }

        /// <summary>
        /// The setter stores any code and raises only on a change; the next UpdateAction, triggered
        /// by a match-list change or SetNewBoundElement, replaces it with the computed code.
        /// </summary>
        public int ActionNumber
        {
          get
          {
              return _actionNumber;
          }

          set
          {
              if (_actionNumber == value)
            	  return;

              _actionNumber = value;

              OnPropertyChanged("ActionNumber");
          }

        }

        /// <summary>
        /// Id, IdParent, Sin and Name are read from the wrapped item, so they need a non-null item.
        /// </summary>
        public int Id
        {
            get
            {
                return _discovered.Id;
            }

            set
            {
                if (_id == value)
                    return;

                OnPropertyChanged("Id");
            }
        }

        public int IdParent
        {

            get
            {
                return _discovered.OwnerId;
            }

            set
            {
                if (_idParent == value)
                    return;

                OnPropertyChanged("IdParent");
            }
        }

        public string Sin
        {
            get
            {
                return _discovered.SinAsString;
            }

            set
            {
                if (String.Equals(_sin, value, StringComparison.Ordinal))
                    return;

                OnPropertyChanged("Sin");
            }
        }

        /// <summary>
        /// Underscores in the item's part number become hyphens, and a submaster gets its
        /// attached-module count in brackets. Example: "AB_12" on a submaster with 3 attached
        /// modules reads "AB-12 [3]", and on a module it reads "AB-12".
        /// </summary>
        public string PartNumber
        {
            get
            {
                string partNOTemplate = "{0} [{1}]";
                string partnumber = _discovered.PartNumber.Replace('_', '-');

                if (IsSubmaster)
                {
                    partnumber = String.Format(partNOTemplate, partnumber, AttachedModules);
                }

                return partnumber;

            }

            set
            {
                if (String.Equals(PartNumber, value, StringComparison.Ordinal))
                    return;

                OnPropertyChanged("ModuleMaxFwRevisionInTool");
                OnPropertyChanged("FwRevision");
                OnPropertyChanged("PartNumber");
            }
        }

        /// <summary>
        /// The literal "NONE" marks an item without a usable part number; a null item also counts
        /// as invalid.
        /// </summary>
        public bool HasValidPartNumber
        {
            get
            {
                return (_discovered != null && _discovered.PartNumber != "NONE");
            }
        }

        /// <summary>
        /// A stored "0.0.0" becomes "rev. 0". Any other value is followed by the tool's maximum in
        /// parentheses: "1.2.3" with a maximum of "1.4.0" reads "rev. 1.2.3 ( 1.4.0 )". Before the
        /// setter runs, _fwRevision is null and nothing appears between "rev." and the parenthesis.
        /// </summary>
        public string FwRevision
        {
            get
            {
               

                if (this._fwRevision == "0.0.0")
                    return "rev. 0";

                return "rev. " + this._fwRevision + " ( " + this.ModuleMaxFwRevisionInTool + " )";
            }
            set
            {
                if (this._fwRevision != value)
                {
                    this._fwRevision = value;

                    OnPropertyChanged("FwRevision");
                }
            }
        }

        public string ModuleMaxFwRevisionInTool
        {
            get
            {
                // Looked up with the raw part number of the discovered item.
                return FactoryModule.GetModuleMaxFwRevision(_discovered.PartNumber);
            }
        }

        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                if (this._imagePath != value)
                {
                    this._imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }

        }

        /// <summary>
        /// Location values come from the item's GetLocationId and GetLocationName; SetLocationId is
        /// the method that changes them and raises both.
        /// </summary>
        public int LocationId
        {
            get
            {
                return _discovered.GetLocationId();
            }

            set
            {
                if (LocationId == value)
                    return;

                OnPropertyChanged("LocationId");
            }
        }

        public string LocationName
        {
            get
            {
                return _discovered.GetLocationName();
            }

            set
            {
                if (String.Equals(LocationName, value, StringComparison.Ordinal))
                {
                    return;
                }

                OnPropertyChanged("LocationName");
            }
        }

        /// <summary>
        /// Changing the flag re-raises PartNumber for its bracketed count, IsRowDisable for its
        /// submaster exemption, and the revision texts shown next to the part number.
        /// </summary>
        public bool IsSubmaster
        {
            get
            {
                return _isSubMaster;
            }

            set
            {
                if (_isSubMaster != value)
                {
                    _isSubMaster = value;
                    OnPropertyChanged("PartNumber");
                    OnPropertyChanged("ModuleMaxFwRevisionInTool");
                    OnPropertyChanged("FwRevision");
                    OnPropertyChanged("IsSubmaster");
                    OnPropertyChanged("IsRowDisable");
                }
            }
        }

        /// <summary>
        /// Only code in this assembly sets the count; a change re-raises PartNumber because its
        /// bracketed suffix shows this number.
        /// </summary>
        public int AttachedModules
        {
            get
            {
                return _attachedModules;
            }

            internal set
            {
                if (_attachedModules == value)
                    return;

                _attachedModules = value;
                
                OnPropertyChanged("PartNumber");
                OnPropertyChanged("ModuleMaxFwRevisionInTool");
                OnPropertyChanged("FwRevision");

                OnPropertyChanged("AttachedModules");
            }
        }

        public string Name
        {
            get
            {
                return _discovered.DisplayName;
            }

            set
            {
                if (String.Equals(_name, value, StringComparison.Ordinal))
                    return;

                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Derived from the list count, and false while the list is null.
        /// </summary>
        public bool HasCandidates
        {
            get
            {
                if (MatchingInstallationItems == null)
                    return false;

                return MatchingInstallationItems.Count > 0;
            }

            set
            {
                if (_hasCandidates == value)
                    return;

                OnPropertyChanged("HasCandidates");
            }
        }
        #region Matching items collection members
      
        private ObservableCollection<InstallationCandidateViewModel> _matchingItems;

        public ObservableCollection<InstallationCandidateViewModel> MatchingInstallationItems
        {
            get
            {
                return _matchingItems;
            }
            // Replacing the instance also raises HasCandidates, because the count is taken from
            // whichever instance is current; assigning the same instance does nothing.
            protected set
            {

                if (Equals(_matchingItems, value))
                {
                    return;
                }

                _matchingItems = value;
                OnPropertyChanged("HasCandidates");
                OnPropertyChanged("MatchingInstallationItems");
            }
        }
        #endregion

        #endregion

		/// <summary>
		/// Writes the location to the wrapped item, then raises both location properties because
		/// each is read from the item.
		/// </summary>
		internal void SetLocationId(int p)
		{
			Discovered.SetLocationId(p);
			OnPropertyChanged("LocationId");
			OnPropertyChanged("LocationName");
		}

		/// <summary>
		/// After binding, every property that reads through the item is raised. UpdateAction then
		/// sets the row to ROW_ACT_NON_VISIBLE when the element is non-null, or back to link or add
		/// when it is null.
		/// </summary>
		internal void SetNewBoundElement(IModule added)
		{
			//set the resulting module maintaining the location to the submaster
			Discovered.BoundElement = added;

			OnPropertyChanged("LocationId");
			OnPropertyChanged("LocationName");
			OnPropertyChanged("Network");
			OnPropertyChanged("ImagePath");
			OnPropertyChanged("IdParent");
			OnPropertyChanged("Id");
			UpdateAction();
		}

		internal void ResetSinAddress()
		{
		}
    }
}
