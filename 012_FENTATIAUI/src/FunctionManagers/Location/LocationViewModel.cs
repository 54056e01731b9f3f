using System;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.Project;
using FENTATIA.Model.Core.Modules;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.Model.ToolBehaviour;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.Assets;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.Location;
using FENTATIA.UI.FunctionManagers.Location.Commands;
using FENTATIA.UI.MainView;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using Keys = FENTATIA.Localization.Keys;


namespace FENTATIA.UI.FunctionManagers.Location
{
    using PanelCommand = FENTATIA.UI.FunctionManagers.Location.Commands.PanelCommand;

    /// <summary>
    /// This class represnts a ViewModel for the Location User Control. Holds all locations in a async collection(locationList)
    /// and the logic in case of pressing the buttons "add", "addinside", "apply" and "delete"
    /// </summary>
    public class LocationViewModel : BaseViewModel
    {
        private readonly MainViewViewModel _mvvm;
        private readonly FunctionManagerBaseViewModel _fmvm;
        private LocationUc _ucLocations;
        private PanelCommand _panelCmd;
        private AsyncObservableCollection<LocationRow> _locationList;
		private Boolean _disableUpdate;
		private IList<ObjectLocationInfo> _locationTypeList;
		private int _locationTypeSelected;
        ILocation _location;
        LocationRow _currentLocation;
		
		public LocationViewModel(MainViewViewModel mvvm, FunctionManagerBaseViewModel fmvm)
		{
			_mvvm = mvvm;
            _fmvm = fmvm;
            PanelCmd = new PanelCommand(this);
			LocationList = new AsyncObservableCollection<LocationRow>();
			SetUpLocations();
	        
			UpdateLocationList();
		}
		public LocationUc UcLocationsReference
		{
			get => _ucLocations; set
			{
                if (Equals(_ucLocations, value))
					return;
                _ucLocations = value;
                OnPropertyChanged(nameof(UcLocationsReference));
			}			
		}

        public PanelCommand PanelCmd
        {
            get => _panelCmd; set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        public AsyncObservableCollection<LocationRow> LocationList
        {
            get => _locationList; 
            set
            {
                if (Equals(_locationList, value)) return;
                _locationList = value;
                OnPropertyChanged(nameof(LocationList));
            }
        }

        /// <summary>
        /// Gets a list of avaibale locations depending on the selected Location (CurrentLocation).
        /// The ObjectLocationInfo class is a wrapper between ILocation and the user defined string related to the location. 
        /// </summary>
        public IList<ObjectLocationInfo> LocationTypeList
        {
            get => _locationTypeList;
            set
            {
                if (Equals(_locationTypeList, value)) return;
                _locationTypeList = value;
                OnPropertyChanged(nameof(LocationTypeList));
            }
        }

        /// <summary>
        /// This is the index related to objecttypes(ObjectTypes.LocIndexEnum)
        /// </summary>
        public int LocationTypeSelected
        {
            get => _locationTypeSelected;
            set
            {
                if (_locationTypeSelected == value) return;
                _locationTypeSelected = value;
                OnPropertyChanged(nameof(LocationTypeSelected));
            }
        }

        /// <summary>
        /// This method sets-up the first ViewmModel locations, based on the ILocation saved in DB. It firstly sets up a disable update in
        /// order to prevent the pathName bundled method to update as well. We need to activate it at end when all locations are set-up
        /// _disableUpdate = false
        /// </summary>
        public void SetUpLocations()
		{
			// While the rows are loaded, path generation is switched off, because each Name
			// assignment would otherwise rebuild every path. Paths are built once at the end.
			_disableUpdate = true;
			LocationList.IsNotificationEnabled = false;
			foreach (ILocation iLocation in Project.GetAllLocations())
			{
				var row = new LocationRow(iLocation, this);                
                LocationList.Add(row);
			}
			_disableUpdate = false;
			GeneratePathLocations();
			LocationList.IsNotificationEnabled = true;
            LocationList.RefreshBoundData();
		}

        public ILocation GetFunctionLocation()
        {
            return _location;
        }

        #region Locations logic with methods and properties
        public LocationRow CurrentLocation
        {
            get => _currentLocation;
            set
            {
                if (!ReferenceEquals(_currentLocation, value))
                {
                    _currentLocation = value;
                    OnPropertyChanged(nameof(CurrentLocation));
                    UpdateLocationList();
                 }
            }
        }

        /// <summary>
        /// Selects a locations based on a locId. SetUp the selected treeviewlocation cell
        /// Childs locations have the path name concatenated with their parents(the left panel at the top): Controlsystem:->PartA etc
        /// CurrentLocation property automatically apply the selecetd location. 
        /// </summary>
        /// <param name="locId"></param>
        public void SetLocation(int locId)
        {
            CurrentLocation = LocationList.FirstOrDefault(o => o.Id == locId);
            ApplySelectedLocation();
        }

        /// <summary>
        /// This methods generates the pathofLocations. Iterates on all of them in the treeviewlocations
        /// based on the PathName property. Set-ups the path name concatenated with the parent, and also updates child locations that are
        /// the child of that parent
        /// </summary>
        public void GeneratePathLocations()
		{
			if (_disableUpdate)
				return;
			// Root rows are the ones whose parent is themselves. A row whose parent Id matches no
			// row in the list is never reached, so its path stays unset.
			var rowsWithoutHisParents = LocationList.Where(o => o.Id == o.ParentId);
			foreach(var row in rowsWithoutHisParents)
			{
				row.PathName = row.Iloc.GetFamilyIndex() + " " + row.Name;
				UpdateChildPath(row.PathName, row);                
			}
		}
        private void UpdateChildPath(string path, LocationRow rowPar)
        {
            // The list is copied first because setting PathName raises notifications while the
            // collection is being walked. The self-parent check keeps a root from recursing into
            // itself forever.
            foreach (var row in LocationList.Where(o => o.ParentId == rowPar.Id && o.ParentId != o.Id).ToList())
            {
                // Example: a root "A1 Plant" with a child whose family index is "B2" and whose
                // name is "Pump" gives the child the path "A1 Plant B2 Pump".
                row.PathName = path + " " + row.Iloc.GetFamilyIndex() + " " + row.Name;
                UpdateChildPath(row.PathName, row);
            }
        }
		
        /// <summary>
        /// Saves the locations to the project: deletes the removed ones, updates the child/parent relations,
        /// inserts the new ones and marks the changed ones to be refreshed
        /// </summary>
        public void SaveLocations(Boolean save)
        {
			if (!save)
				return;
			// The existing locations are read before anything is deleted, so the later lookup
			// still treats deleted rows as existing.
			var existingList = Project.GetAllLocations();

			// Delete removed only when the save-button command arises
			foreach (ILocation loc in existingList)
				if (LocationList.FirstOrDefault(o => o.Id == loc.UId) == null)
					Project.Delete(loc);
			foreach (var rowloc in LocationList)
			{
				// SingleOrDefault throws if two rows share an Id, so row Ids must be unique. A
				// parent that is missing or that points to the row itself makes the row a root.
				var existingParentLoc = LocationList.SingleOrDefault(o => o.Id == rowloc.ParentId);
				if (existingParentLoc != null)
				{
					rowloc.Iloc.ParentLoc = existingParentLoc.Iloc;
					rowloc.Iloc.ParentMod = existingParentLoc.Iloc;
					rowloc.Iloc.Provider = existingParentLoc.Iloc;
				}
				else
				{
					rowloc.Iloc.ParentLoc = rowloc.Iloc;
					rowloc.Iloc.ParentMod = rowloc.Iloc;
					rowloc.Iloc.Provider = rowloc.Iloc;
				}

				var existingLoc = existingList.SingleOrDefault(o => o.UId == rowloc.Id); // Insert only the new locations

				if (existingLoc == null)
				{
					rowloc.Iloc.Name = rowloc.Name; // Sets the new name only when isnew since rowloc stocks the initial name.
					Project.Insert(rowloc.Iloc);
				}
                else if (rowloc.IsChanged())
                    Project.AddToBeRefreshed(rowloc.Iloc.UId);

            }
            Project.GetAllLocations();
        }
        private void UpdateLocationList()
		{
			if (CurrentLocation == null)
			{
				//select the first location node
				var firstNode = LocationList.FirstOrDefault();
				// Assigning CurrentLocation calls UpdateLocationList again through the setter. The
				// recursion ends because, with no rows left, CurrentLocation stays null.
				CurrentLocation = firstNode ?? null;
			}
			// update the combobox types according with the selected location
			LocationTypeList = CurrentLocation == null ? ObjectTypeManager.Instance.GetLocationList(default(LocIndexEnum))
				: ObjectTypeManager.Instance.GetLocationList(CurrentLocation.Index);

			// If the selected type is not allowed for the current location, it falls back to the
			// first allowed type. When the list is empty the old value is kept.
			if (!LocationTypeList.Any(o => o.Index == LocationTypeSelected))
			{
				var firstType = LocationTypeList.FirstOrDefault();
				if (firstType != null)
					LocationTypeSelected = firstType.Index;
			}
		}

		/// <summary>
		/// Adds the location to the tree
		/// </summary>
		/// <param name="index"></param>
		/// <param name="inside"></param>
		public ILocation AddToTreeLocation(int index, Boolean inside = false)
		{
            LocationList.IsNotificationEnabled = false;
            ILocation parent = null;
            // With no selection, the new location goes under the first row. "Add" creates a
            // sibling, so it uses the current row's parent. When the current row is a root, the
            // parent stays null.
            if (CurrentLocation == null)
			{ 
				var row = LocationList.FirstOrDefault();
				if (row != null)
					parent = row.Iloc;
			}
			
			if(CurrentLocation != null)
			{
				if(inside) // it -will be a child
				{
					parent = CurrentLocation.Iloc;
				}
				else if(CurrentLocation.Id != CurrentLocation.ParentId)
				{
					var row = LocationList.FirstOrDefault(o => o.Id == CurrentLocation.ParentId);
					if (row != null)
						parent = row.Iloc;
				}
			}
			var newilocParent = parent;
			var newindexenum = (LocIndexEnum)index;
            ILocation newIloc = FactoryMain.GetLocation(null, newilocParent, newindexenum);
			var newRow = new LocationRow(newIloc, this);
			LocationList.Add(newRow);
            
			if (CurrentLocation != null) CurrentLocation.Expanded = true;            
			LocationList.IsNotificationEnabled = true;
			LocationList.RefreshBoundData();
			// The new row becomes the selection, which also refreshes the list of allowed types
			// for it.
			CurrentLocation = newRow;
            
			return newIloc;
		}

        public void ApplySelectedLocation()
        {
            if (_fmvm == null)
                return;
            if (_mvvm == null)
                return;
            if (CurrentLocation == null)
                return;

            GeneratePathLocations();
            _location = CurrentLocation.Iloc;
            _fmvm.UpdatePath(CurrentLocation.PathName);
        }

        /// <summary>
        /// This method deletes the selected location, provided that is a leave; for deleting a whole hierarchy, first delete the last child and
        /// afterwards the whole hierarchy.
        /// </summary>
        /// <param name="selLocation"></param>
        public void DeleteLocationFromTree(LocationRow selLocation)
		{
			var locationsToDelete = new List<LocationRow>();
			foreach (var loc in LocationList)
			{
				if (loc == selLocation)
				{
					var functions = Project.GetAllFunctions();
					var modules = Project.GetAllModules();
					var existingFuncInside = functions.FirstOrDefault(o => o.ParentLoc.UId == loc.Iloc.UId);
					var existingModInside = modules.FirstOrDefault(o => o.ParentLoc.UId == loc.Iloc.UId);
					var existingLocInside = LocationList.FirstOrDefault(o => o.ParentId == loc.Iloc.UId && o.ParentId != o.Id);
					if (existingFuncInside != null || existingModInside != null || existingLocInside != null)
					    WorkSpace.DialogHelper.ShowDialogWarning(Keys.Application.Message.Error.LocationNotEmpty);
					else
                		locationsToDelete.Add(loc);
				}
			}
            // The list is never null, so the grid data is refreshed even when nothing was removed.
            if (locationsToDelete != null)
            {
                foreach (var loc in locationsToDelete)
                    LocationList.Remove(loc);
                
				LocationList.RefreshBoundData();
			}
		}
        #endregion

        protected static Project Project => Project.GetInstance();

        /// <summary>
        /// This methods execute the specified command when clicking on one of the buttons
		/// Add, AddInside, Apply, Delete and ToggleSearchPanelLocation
        /// </summary>
        /// <param name="cmd"></param>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
			// With no selection, the first row is used, so Delete on an unselected tree removes
			// the first location if it is empty.
			if (CurrentLocation == null)
			{
				CurrentLocation = LocationList.FirstOrDefault();
			}

			switch (cmd)
            {
                case "Add":
				{
					AddToTreeLocation(LocationTypeSelected);
                    break;
                }
                case "AddInside":
                {
					AddToTreeLocation(LocationTypeSelected, true);
                    break;
                }
                case "Apply":
                {
                    ApplySelectedLocation();
                    break;
                }
                case "Delete":
                {
                    if (CurrentLocation != null)
                        DeleteLocationFromTree(CurrentLocation);
                    break;
                }
                case "ToggleSearchPanelLocation":
                {
                    break;
                }
            }
		}
	}
	
}
