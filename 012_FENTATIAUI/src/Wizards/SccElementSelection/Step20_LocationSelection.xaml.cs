/*
 * Shows the shared location list in a tree grid so the user can pick locations. Checking a toggle
 * selects the focused location, its descendants and its ancestors; unchecking deselects the
 * location and its descendants. The wizard cannot close while the page is shown. On hide, location
 * changes are saved and modules whose location is unselected are deselected and hidden.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using DevExpress.Xpf.Grid;

using FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.SccElementSelection
{
	public partial class Step20_LocationSelection : WizardStepPage
	{
		/// <summary>
		/// This flag stays set for one propagation run, so selection changes made during that run
		/// cannot start a nested run if they fire the toggle handlers again.
		/// </summary>
		private bool _checkIsInProgress;
		/// <summary>
		/// This flag is true only between MouseEnter and MouseLeave on a toggle, so a toggle change
		/// made any other way does not propagate.
		/// </summary>
		private bool _enableLocationFiler;

		#region constructor
		public Step20_LocationSelection(BaseKey uiStepName)
		: base()
		{
			InitializeComponent();

			base.UIStepName = uiStepName;
		}
		#endregion


		#region local properties
		// HERE YOU NEED TO DECLARE THE SPECIFIC ViewModel 
		// This ViewModel must contain all relevant input arguments 
		// YOU DERIVE FROM WIZARDSTEPPAGE 
		// THE ViewModel HAS MULTIPLE WIZARDSTEPS, WHERE EACH STEP 
		// HAS ITS OWN DATA piece to manange:  input, result and error messages

		private SccElementSelectionViewModel ViewModel => IWizardViewModel as SccElementSelectionViewModel;
		#endregion


		#region overrides
		protected override void OnBeforeShow()
		{
			IWizardViewModel.CanClose = false;
			treeViewLocations.ItemsSource = ViewModel.Locations;
		}


		protected override void OnBeforeHide()
		{
			foreach (var location in ViewModel.Locations)
			{
				location.SaveChangesToModel();
			}

			treeViewLocations.ItemsSource = null;

			UpdateModuleVisibility();

			IWizardViewModel.CanClose = true;
		}


		/// <summary>
		/// Each module is matched to the first location with the same HashCode. If that location is
		/// unselected, the module is deselected and hidden; if it is selected, the module is shown
		/// and keeps its own selection. A module with no match is left unchanged.
		/// </summary>
		private void UpdateModuleVisibility()
		{
			foreach (var mod in ViewModel.Modules)
			{
				var leaf = ViewModel.Locations.Where(i => i.HashCode == mod.LocationHashCode).ToList().OfType<LocationItemViewModel>().ToList();
				if (leaf.Count() > 0 && !leaf[0].IsSelected)
				{
					mod.IsSelected = false;
				}
				if (leaf.Count > 0)
				{
					mod.IsVisible = leaf[0].IsSelected;
				}
			}
		}
		#endregion

		/// <summary>
		/// The handler acts on FocusedLocation, the grid's current row, not on the sender.
		/// </summary>
		private void btnLoc_Checked(object sender, RoutedEventArgs e)
		{
			if (_enableLocationFiler)
			{
				Dispatcher.InvokeIfRequired(() =>
				{
					if (FocusedLocation != null && !_checkIsInProgress)
					{
						_checkIsInProgress = true;
						SetVisibilityForCurrentLocation(FocusedLocation);
						SetVisibilityForCurrentLocationOwner(FocusedLocation);
						_checkIsInProgress = false;
					}
				}, DispatcherPriority.Normal);
			}
		}

		/// <summary>
		/// Selects loc itself, then recurses to the items whose Id equals loc.ParentId, climbing to
		/// the top. If an Id is duplicated, SingleOrDefault throws; the empty catch skips that
		/// selection and the climb continues.
		/// </summary>
		private void SetVisibilityForCurrentLocationOwner(LocationItemViewModel loc)
		{
			try
			{
				LocationItemViewModel parent = ViewModel.Locations.ToList().SingleOrDefault(l => l.Id == loc.Id);
				if (parent != null && !parent.IsSelected && parent.IsSelectable)
				{
					parent.IsSelected = true;
				}
			}
			catch { }

			foreach (LocationItemViewModel local in ViewModel.Locations.ToList().Where(f => f.Id == loc.ParentId).ToList())
			{
				SetVisibilityForCurrentLocationOwner(local);
			}
		}

		/// <summary>
		/// Selects loc and recurses to every item whose ParentId is loc.Id. Items that cannot be
		/// selected stay as they are, but their children are still visited.
		/// </summary>
		private void SetVisibilityForCurrentLocation(LocationItemViewModel loc)
		{
			try
			{
				LocationItemViewModel sub = ViewModel.Locations.ToList().SingleOrDefault(l => l.Id == loc.Id);
				if (sub != null && !sub.IsSelected && sub.IsSelectable)
				{
					sub.IsSelected = true;
				}
			}
			catch { }

			foreach (LocationItemViewModel local in ViewModel.Locations.ToList().Where(f => f.ParentId == loc.Id).ToList())
			{
				SetVisibilityForCurrentLocation(local);
			}
		}

		/// <summary>
		/// Deselects loc and its subtree in the same way, leaving ancestors untouched.
		/// </summary>
		private void HideVisibilityForCurrentLocation(LocationItemViewModel loc)
		{
			try
			{
				var item = ViewModel.Locations.ToList().SingleOrDefault(l => l.Id == loc.Id);
				if (item != null && item.IsSelected && item.IsSelectable)
				{
					item.IsSelected = false;
				}
			}
			catch { }

			foreach (LocationItemViewModel local in ViewModel.Locations.ToList().Where(f => f.ParentId == loc.Id).ToList())
			{
				HideVisibilityForCurrentLocation(local);
			}
		}

		private void btnLoc_Unchecked(object sender, RoutedEventArgs e)
		{
			if (_enableLocationFiler)
			{
				Dispatcher.InvokeIfRequired(() =>
				{
                    if (FocusedLocation != null && !_checkIsInProgress)
                    {
                        _checkIsInProgress = true;
                        HideVisibilityForCurrentLocation(FocusedLocation);
                        _checkIsInProgress = false;
                    }
                }, DispatcherPriority.Normal);
			}
		}

		private void btnLoc_MouseEnter(object sender, MouseEventArgs e)
		{
			_enableLocationFiler = true;
		}

		private void btnLoc_MouseLeave(object sender, MouseEventArgs e)
		{
			_enableLocationFiler = false;
		}

		public LocationItemViewModel FocusedLocation { get; set; }

        /// <summary>
        /// A new item that is null or not a LocationItemViewModel keeps the previous
        /// FocusedLocation.
        /// </summary>
        private void TreeViewLocations_OnCurrentItemChanged(object sender, DevExpress.Xpf.Grid.CurrentItemChangedEventArgs e)
        {
            var fl = e.NewItem as LocationItemViewModel;
            if (fl == null)
            {
                return;
            }

            FocusedLocation = fl;
        }
    }
}
