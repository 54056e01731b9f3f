/*
 * Builds the view model for the SCC element selection wizard from an import task. It wraps each
 * module of the task, and each location in the task's location tree, in item view models kept in
 * observable collections. It also sets four bus flags from the buses the modules use. On confirm,
 * every item writes its changes back to the model and is reset, and then both collections are
 * emptied.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using FENTATIA.Model.Tasks.ImportSccFile;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.SccElementSelection
{
	public class SccElementSelectionViewModel : BaseWizardViewModel
	{
		#region backingfields

		private Task _SccTask;
		private ObservableCollection<LocationItemViewModel> _Locations;
		private ObservableCollection<ModuleItemViewModel> _Modules;

		/// <summary>
		/// These flags are set once, in UpdateObservableCollections; this class never assigns the
		/// Selected flags below, so they start false.
		/// </summary>
		private bool _Bus0Selectable;
		private bool _Bus1Selectable;
		private bool _Bus2Selectable;
		private bool _Bus3Selectable;


		private bool _Bus0Selected;
		private bool _Bus1Selected;
		private bool _Bus2Selected;
		private bool _Bus3Selected;
		#endregion


		#region constructors
		/// <summary>
		/// SccTask must be set and both collections created before UpdateObservableCollections
		/// runs, because that method reads the task and adds items to the collections.
		/// </summary>
		public SccElementSelectionViewModel(Task sccImporttask)
		{
			SccTask = sccImporttask;

			Locations = new ObservableCollection<LocationItemViewModel>();
			Modules = new ObservableCollection<ModuleItemViewModel>();

			UpdateObservableCollections();
		}
		#endregion


		#region public members
		public Task SccTask
		{
			get => _SccTask;
			// This setter raises PropertyChanged only when the value actually changes, and every
			// setter below follows the same pattern.
			private set
			{
				if (Equals(_SccTask, value))
				{
					return;
				}

				_SccTask = value;
				OnPropertyChanged(nameof(SccTask));
			}
		}
	   
		public ObservableCollection<LocationItemViewModel> Locations
		{
			get => _Locations;
			private set
			{
				if (Equals(_Locations, value))
				{
					return;
				}

				_Locations = value;
				OnPropertyChanged(nameof(Locations));
			}
		}

		public ObservableCollection<ModuleItemViewModel> Modules
		{
			get => _Modules;
			private set
			{
				if (Equals(_Modules, value))
				{
					return;
				}

				_Modules = value;
				OnPropertyChanged(nameof(Modules));
			}
		}

		public bool Bus0Selectable
		{
			get => _Bus0Selectable;
			set
			{
				if (_Bus0Selectable == value)
				{
					return;
				}

				_Bus0Selectable = value;
				OnPropertyChanged(nameof(Bus0Selectable));
			}
		}

		public bool Bus1Selectable
		{
			get => _Bus1Selectable;
			set
			{
				if (_Bus1Selectable == value)
				{
					return;
				}

				_Bus1Selectable = value;
				OnPropertyChanged(nameof(Bus1Selectable));
			}
		}

		public bool Bus2Selectable
		{
			get => _Bus2Selectable;
			set
			{
				if (_Bus2Selectable == value)
				{
					return;
				}

				_Bus2Selectable = value;
				OnPropertyChanged(nameof(Bus2Selectable));
			}
		}

		public bool Bus3Selectable
		{
			get => _Bus3Selectable;
			set
			{
				if (_Bus3Selectable == value)
				{
					return;
				}

				_Bus3Selectable = value;
				OnPropertyChanged(nameof(Bus3Selectable));
			}
		}

		public bool Bus0Selected
		{
			get => _Bus0Selected;
			set
			{
				if (_Bus0Selected == value)
				{
					return;
				}

				_Bus0Selected = value;
				OnPropertyChanged(nameof(Bus0Selected));
			}
		}

		public bool Bus1Selected
		{
			get => _Bus1Selected;
			set
			{
				if (_Bus1Selected == value)
				{
					return;
				}

				_Bus1Selected = value;
				OnPropertyChanged(nameof(Bus1Selected));
			}
		}

		public bool Bus2Selected
		{
			get => _Bus2Selected;
			set
			{
				if (_Bus2Selected == value)
				{
					return;
				}

				_Bus2Selected = value;
				OnPropertyChanged(nameof(Bus2Selected));
			}
		}

		public bool Bus3Selected
		{
			get => _Bus3Selected;
			set
			{
				if (_Bus3Selected == value)
				{
					return;
				}

				_Bus3Selected = value;
				OnPropertyChanged(nameof(Bus3Selected));
			}
		}
		#endregion


		#region public methods
		public override void OnWizardClosedWithCancel()
		{
			base.OnWizardClosedWithCancel();
		}

		/// <summary>
		/// The write-back runs first because UpdateModelDataFromViewmodel walks Locations and
		/// Modules; clearing them earlier would leave nothing to save.
		/// </summary>
		public override void OnWizardClosedWithConfirm()
		{
			UpdateModelDataFromViewmodel();
			Locations.Clear();
			Modules.Clear();
		}
		#endregion


		#region local methods
		private void UpdateObservableCollections()
		{
			foreach (var module in SccTask.SccModules)
			{
				Modules.Add(new ModuleItemViewModel(module));
			}

			var vms = new List<LocationItemViewModel>();
			UpdateLocations(SccTask.SccRootLocation, vms);
			foreach (var locationItemViewModel in vms)
			{
				Locations.Add(locationItemViewModel);
			}


			// Grouping by Bus gives one Key per bus value in use. For example, modules on buses 1,
			// 1 and 3 give keys 1 and 3, so Bus1Selectable and Bus3Selectable become true and the
			// other two false. A key outside 0 to 3 sets no flag.
			var result = SccTask.SccModules
				.GroupBy(scm => scm.Bus)
				.Select(g => g)
				.Distinct()
				.ToList();


			// Bus flags follow which Bus values exist, so only buses that hold modules become
			// selectable. A module with no bus counts as bus 0, since Convert.ToInt32(null) is 0.
			Bus0Selectable = result.Any(g => System.Convert.ToInt32(g.Key) == 0);
			Bus1Selectable = result.Any(g => System.Convert.ToInt32(g.Key) == 1);
			Bus2Selectable = result.Any(g => System.Convert.ToInt32(g.Key) == 2);
			Bus3Selectable = result.Any(g => System.Convert.ToInt32(g.Key) == 3);
		}

		/// <summary>
		/// The walk is depth first and pre-order, so each location is appended before its Leafs and
		/// a parent always comes before its children in vms. A location equal to one already
		/// collected, by LocationItemViewModel's equality, is skipped, but its children are still
		/// visited.
		/// </summary>
		private void UpdateLocations(SccLocation scc, List<LocationItemViewModel> vms)
		{
			var svm = new LocationItemViewModel(scc);
			if (!vms.Contains(svm))
			{
				vms.Add(svm);
			}

			foreach (var sccLocation in scc.Leafs)
			{
				UpdateLocations(sccLocation, vms);
			}
		}

		/// <summary>
		/// Locations are saved before modules, and each item is reset right after its own save.
		/// </summary>
		public void UpdateModelDataFromViewmodel()
		{
			foreach (var location in Locations)
			{
				location.SaveChangesToModel();
				location.Reset();
			}

			foreach (var module in Modules)
			{
				module.SaveChangesToModel();
				module.Reset();
			}
		}
		#endregion
	}
}
