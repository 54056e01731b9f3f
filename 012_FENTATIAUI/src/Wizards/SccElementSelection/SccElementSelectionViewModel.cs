/*
 * View models for a wizard page where the user picks locations and modules from an SCC import.
 * LocationItemViewModel and ModuleItemViewModel each wrap one model object passed to the
 * constructor and copy its display values into properties that raise PropertyChanged. Each keeps
 * the user's selection in its own field until SaveChangesToModel writes it back; Reset then drops
 * the wrapped object, so it must come after the save. Location items take Id and ParentId from the
 * hash codes of a location and its parent, and module items carry their location's hash code, so
 * all three can be matched. FilterViewModuleViewModel holds the filter text and the
 * group-by-subnet flag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Tasks.ImportSccFile;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using Common = FENTATIA.UI.Common;

namespace FENTATIA.UI.Wizards.SccElementSelection
{
	/// <summary>
	/// ViewModel for view SccElementSelection
	/// </summary>
	internal class FilterViewModuleViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field for FilterText; null until the view first sets it.
		/// </summary>
		private string _filterText;

		/// <summary>
		/// Backing field for IsGruppedBySubnet; starts false, so grouping is off until the view
		/// sets it.
		/// </summary>
		private bool _isGrupedBySubnet;

		/// <summary>
		/// Propriété de filtre du symbole
		/// </summary>
		public string FilterText
		{
			get
			{
				return _filterText;
			}
			set
			{
				// Raises PropertyChanged only when the text really differs, so writing the same
				// value again raises no event.
				if (value != _filterText)
				{
					_filterText = value;
					OnPropertyChanged("FilterText");
				}
			}
		}

		/// <summary>
		/// Propriété indiquant s'il on dot grouper par subnet
		/// </summary>
		public bool IsGruppedBySubnet
		{
			get
			{
				return _isGrupedBySubnet;
			}

			set
			{
				if (value != _isGrupedBySubnet)
				{
					_isGrupedBySubnet = value;
					OnPropertyChanged("IsGruppedBySubnet");
				}
			}
		}

		/// <summary>
		/// Propriété qui notifie un changement d'une propriété dans le view model
		/// </summary>
		/// <param name="propertyName">Name of property to notify</param>
		protected void OnPropertyChanged(string propertyName)
		{
			// The null check skips raising when no handler is attached, as for an object not yet
			// bound to a view.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Notification d'un changement dans une propriété de ViewModel
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}

    /// <summary>
    /// Wraps one SccLocation for display in a selectable list or tree; identity and starting
    /// selection are taken from the model in the constructor.
    /// </summary>
    public class LocationItemViewModel : INotifyPropertyChanged
    {        
        /// <summary>
        /// Model object this item reads in the constructor and writes IsSelected back to in
        /// SaveChangesToModel; null after Reset.
        /// </summary>
        private SccLocation _sccLocation;

        private int _hashCode;
        private string _name;
        private int _id;
        private int _parentId;
        private bool _isSelected;
        private bool _isSelectable;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// The location must not be null, because its members are read at once.
        /// </summary>
        public LocationItemViewModel(SccLocation sccLocation)
        {
            _sccLocation = sccLocation;
            Name = sccLocation.Name;
            // Id and HashCode both get the location's hash code, so an item's Id matches the
            // ParentId of items built from its child locations.
            Id = sccLocation.GetHashCode();
            // These two lines write the backing fields directly, so they raise no PropertyChanged;
            // a location that is already imported is shown but cannot be toggled.
            _isSelectable = !sccLocation.IsAlreadyImported;
            // For example, a location with IsSelected true but IsAlreadyImported false starts
            // unselected here, and its model flag becomes false on the next SaveChangesToModel
            // unless the user selects it.
            _isSelected = sccLocation.IsSelected && sccLocation.IsAlreadyImported;// Selected if imported only
            LocType = sccLocation.LocationType;
            HashCode = sccLocation.GetHashCode();
            if (sccLocation.Parent != null)
            {
                ParentId = sccLocation.Parent.GetHashCode();
            }
            else
            {
                // -1 stands for a location with no parent.
                ParentId = -1;
            }
        }

        /// <summary>
        /// Copies only the selection back to the wrapped location; the other values are display
        /// copies and are not written back. Must run before Reset, which clears the reference.
        /// </summary>
        public void SaveChangesToModel()
        {
            _sccLocation.IsSelected = IsSelected;
        }

        /// <summary>
        /// Drops the model reference; SaveChangesToModel called after this would dereference null.
        /// </summary>
        public void Reset()
        {
            _sccLocation = null;
        }

        public int HashCode
        {
            get
            {
                return _hashCode;
            }

            set
            {
                if (_hashCode != value)
                {
                    _hashCode = value;
                    OnPropertyChanged("HashCode");
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (!String.Equals(_name, value))
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }

            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public int ParentId
        {
            get
            {
                return _parentId;
            }

            set
            {
                if (_parentId != value)
                {
                    _parentId = value;
                    OnPropertyChanged("ParentId");
                }
            }
        }

        /// <summary>
        /// The user's selection, kept here and pushed to the model only by SaveChangesToModel.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected != value)
                {
                    if (IsSelected != value) // Always change Selected State
                    {
                        _isSelected = value;
                        OnPropertyChanged("IsSelected");
                        // Notify image too, to update the path with the correct variation
                        OnPropertyChanged("ImagePath");
                    }
                }
            }
        }

        /// <summary>
        /// True only for locations not yet imported when the item was built; after that it changes
        /// only through this setter.
        /// </summary>
        public bool IsSelectable
        {
            get
            {
                return _isSelectable;
            }

            set
            {
                if (_isSelectable != value)
                {
                    if (IsSelectable != value) // Always change Selected State
                    {
                        _isSelectable = value;
                        OnPropertyChanged("IsSelectable");
                    }
                }
            }
        }

        /// <summary>
        /// Read-only and computed on every access from LocType, so it has no backing field and the
        /// LocType setter announces its changes.
        /// </summary>
        public string ImagePath
        {
            get
            {
                return OnGetImagePath();
            }
        }

        private string OnGetImagePath()
        {
            // The paths are WPF pack URIs pointing at image resources in the UWP.UI assembly.
            string locationImagePath = string.Empty;
            // Undefined and Building share one image, and Cabinet and Subcabinet share
            // another. Any other type gives an empty path.
            switch (LocType)
            {
                case SccLocation.SccLocationType.Undefined:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_building.png";
                    break;
                case SccLocation.SccLocationType.Root:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/calmeto-32x32.png";
                    break;
                case SccLocation.SccLocationType.Building:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_building.png";
                    break;
                case SccLocation.SccLocationType.Floor:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_floor.png";
                    break;
                case SccLocation.SccLocationType.Room:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_room.png";
                    break;
                case SccLocation.SccLocationType.Location:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_location.png";
                    break;
                case SccLocation.SccLocationType.Cabinet:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_cabinet.png";
                    break;
                case SccLocation.SccLocationType.Subcabinet:
                    locationImagePath = @"pack://application:,,,/UWP.UI;component/Resources/loc_comp_cabinet.png";
                    break;
                default:
                    locationImagePath = @"";
                    break;
            }

            return locationImagePath;
        }

        SccLocation.SccLocationType _locType;
        /// <summary>
        /// Setting a different type also raises ImagePath, because the image is derived from the
        /// type.
        /// </summary>
        public SccLocation.SccLocationType LocType
        {
            get
            {
                return _locType;
            }

            set
            {
                if (_locType != value)
                {
                    _locType = value;
                    OnPropertyChanged("ImagePath");
                    OnPropertyChanged("LocType");
                }
            }
        }
    }

    /// <summary>
    /// Wraps one SccModule for the module list; items start hidden, and Name joins several fields
    /// so one text filter can match any of them.
    /// </summary>
    public class ModuleItemViewModel : INotifyPropertyChanged
    {
        private string _location;
        private int _locationHashCode;
        private string _bus;
        private string _name;
        private int _id;
        private string _partNumber;
        private bool _isVisible;
        private bool _isSelected;
        private bool _isSelectable;
        /// <summary>
        /// Model module; written back by SaveChangesToModel and null after Reset.
        /// </summary>
        private SccModule _sxcModule;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// The module and its Location must not be null, because Location.Name and
        /// Location.GetHashCode are read here.
        /// </summary>
        public ModuleItemViewModel(SccModule sccModule)
        {
            _sxcModule = sccModule;
            Location = sccModule.Location.Name;
            PartNumber = sccModule.PNum;
            Bus = PopulateBusString(sccModule.Bus);
            // A module without MiD gets Id 0, so all such modules share that Id.
            Id = sccModule.MiD ?? 0;
            // Unlike a location item, the selection is taken from the model as it is, without
            // requiring the module to be imported already.
            _isSelectable = !sccModule.IsAlreadyImported;
            _isSelected = sccModule.IsSelected;
            IsVisible = false;// no visible by default
            // Equals the Id of a LocationItemViewModel built from the same location object, which
            // links the module to its location entry.
            LocationHashCode = sccModule.Location.GetHashCode();
            // For example, name Mod, part number 123 and location Hall give the text "Mod 123 -
            // Hall".
            Name = sccModule.Name + " " + sccModule.PNum + " - " + sccModule.Location.Name; // Can be use to search through the module combined info
        }

        /// <summary>
        /// Maps the bus number to a localized label: 0 gives the internal bus label and 1 to 3 give
        /// the matching bus label; null or any other number gives an empty string.
        /// </summary>
        private string PopulateBusString(int? bus)
        {
            string busString = string.Empty;
            if (bus.HasValue)
            {
			    switch (bus.Value)
			    {
			        case 0 : busString = Common.UILabels.InternalBus.Localize();break;
			        case 1 : busString = Common.UILabels.Bus1.Localize();break;
			        case 2 : busString = Common.UILabels.Bus2.Localize();break;
			        case 3 : busString = Common.UILabels.Bus3.Localize();break;
			    }
            }
			return busString;
        }

        public string Location
        {
            get
            {
                return _location;
            }

            set
            {
                if (!String.Equals(_location, value))
                {
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        public int LocationHashCode
        {
            get
            {
                return _locationHashCode;
            }

            set
            {
                if (_locationHashCode != value)
                {
                    _locationHashCode = value;
                    OnPropertyChanged("LocationHashCode");
                }
            }
        }

        public string Bus
        {
            get
            {
                return _bus;
            }

            set
            {
                if (!String.Equals(_bus, value))
                {
                    _bus = value;
                    OnPropertyChanged("Bus");
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (!String.Equals(_name, value))
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }

            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public string PartNumber
        {
            get
            {
                return _partNumber;
            }

            set
            {
                if (!String.Equals(_partNumber, value))
                {
                    _partNumber = value;
                    // ImagePath is raised together with PartNumber because the image is looked up
                    // by part number.
                    OnPropertyChanged("ImagePath");
                    OnPropertyChanged("PartNumber");
                }
            }
        }

        /// <summary>
        /// False from the constructor; nothing in this class sets it afterwards.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }

            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Same pattern as the location item: the selection lives here until SaveChangesToModel,
        /// and changes also raise ImagePath.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected != value)
                {
                    if (IsSelected != value) // Always change Selected State
                    {
                        _isSelected = value;
                        OnPropertyChanged("IsSelected");
                        // Notify image too, to updat the path with the correct variaion
                        OnPropertyChanged("ImagePath");
                    }
                }
            }
        }

        public bool IsSelectable
        {
            get
            {
                return _isSelectable;
            }

            set
            {
                if (_isSelectable != value)
                {
                    if (IsSelectable != value) // Always change Selected State
                    {
                        _isSelectable = value;
                        OnPropertyChanged("IsSelectable");
                    }
                }
            }
        }

        public string ImagePath
        {
            get
            {
                return OnGetImagePath();
            }
        }

        /// <summary>
        /// Converts the part number with ToModelString and replaces any value not in the known part
        /// number list with NONE. The helper then returns the image path for that key.
        /// </summary>
        private string OnGetImagePath()
        {
            string partNumberString = PartNumber.ToModelString();
            if (!Model.Common.PartNumbersString.PartNumbers.Contains(partNumberString))
            {
                partNumberString = "NONE";
            }

            return Model.Helpers.DescriptiveInformationHelper.GetModuleImagePathByPartNumber(partNumberString);
        }

        /// <summary>
        /// Writes only IsSelected back, and only while the model reference is still set.
        /// </summary>
        public void SaveChangesToModel()
        {
            _sxcModule.IsSelected = IsSelected;
        }

        /// <summary>
        /// Clears the model reference; call it after SaveChangesToModel.
        /// </summary>
        public void Reset()
        {
            _sxcModule = null;
        }
    }
}
