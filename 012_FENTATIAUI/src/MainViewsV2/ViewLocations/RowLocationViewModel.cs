/*
 * Represents one row of a location tree view, holding display fields for a bound location, module
 * or function and raising change notifications for binding. Each row is tied to its owning
 * UcLocationViewModel, which receives check-state changes through UpdateLeafsIsChecked unless
 * DisableCheckedEvent has been called. BoundElement stores an element and sorts it by the
 * interfaces it implements. UpdateFromBoundElement then copies name, family, parent id, image and
 * visibility from it, first looking the element up by id in CurrInstallation if the row is
 * unbound. The constructor also builds three groups of seven tooltip view models and gives each
 * group a default image through InitConsumedTooltip.
 */
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.MainViewsV2.ViewLocations.Commands.Row;
using FENTATIA.Helpers;
using FENTATIA.Common;
using System;

namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    /// <summary>
    /// Every property setter compares against the stored value and returns early, so
    /// OnPropertyChanged is raised only on a real change; strings are compared ordinally, so a
    /// change of case alone still counts as a change and notifies.
    /// </summary>
    public class RowLocationViewModel : RowViewModelBase
    {
        #region Private
        #region Objects

        /// <summary>
        /// Backing field for _locationViewModel, the parent view model that both the edit command
        /// and the IsChecked cascade work against.
        /// </summary>
        private UcLocationViewModel _locationViewModelField;
        private FeatureFlags _myflagField;

        /// <summary>
        /// Cache of the locationviewmodel where it is an item
        /// </summary>
        private UcLocationViewModel _locationViewModel { get => _locationViewModelField; set { if (Equals(_locationViewModelField, value)) { return; } _locationViewModelField = value; OnPropertyChanged(); } }

        private FeatureFlags _myflag { get => _myflagField; set { if (Equals(_myflagField, value)) { return; } _myflagField = value; OnPropertyChanged(); } }

        #endregion
        #endregion

        #region Constructor

        public RowLocationViewModel(UcLocationViewModel ucLocationViewModel)
        {
            _myflag = new FeatureFlags();
            // Check changes cascade to the parent by default; code that sets many rows at once can
            // wrap the work in DisableCheckedEvent and EnableCheckedEvent.
            _enableCheckedEvent = true;
            // Must be set before IsChecked changes while cascading is enabled, because the
            // IsChecked setter calls UpdateLeafsIsChecked on it.
            _locationViewModel = ucLocationViewModel;
            // The edit command is built on the same parent view model, not on this row.
            EditLocation = new EditLocationCommand(ucLocationViewModel);
            // Each tooltip view model gets its own key, with suffixes 1 to 7 in each of the three
            // groups.
            SmartDupline1 = new UcConsumedTooltipViewModel("Network_1");
            SmartDupline2 = new UcConsumedTooltipViewModel("Network_2");
            SmartDupline3 = new UcConsumedTooltipViewModel("Network_3");
            SmartDupline4 = new UcConsumedTooltipViewModel("Network_4");
            SmartDupline5 = new UcConsumedTooltipViewModel("Network_5");
            SmartDupline6 = new UcConsumedTooltipViewModel("Network_6");
            SmartDupline7 = new UcConsumedTooltipViewModel("Network_7");
            WiDupline1 = new UcConsumedTooltipViewModel("NetworkWireless_1");
            WiDupline2 = new UcConsumedTooltipViewModel("NetworkWireless_2");
            WiDupline3 = new UcConsumedTooltipViewModel("NetworkWireless_3");
            WiDupline4 = new UcConsumedTooltipViewModel("NetworkWireless_4");
            WiDupline5 = new UcConsumedTooltipViewModel("NetworkWireless_5");
            WiDupline6 = new UcConsumedTooltipViewModel("NetworkWireless_6");
            WiDupline7 = new UcConsumedTooltipViewModel("NetworkWireless_7");
            SimpleDupline1 = new UcConsumedTooltipViewModel("NetworkSimple_1");
            SimpleDupline2 = new UcConsumedTooltipViewModel("NetworkSimple_2");
            SimpleDupline3 = new UcConsumedTooltipViewModel("NetworkSimple_3");
            SimpleDupline4 = new UcConsumedTooltipViewModel("NetworkSimple_4");
            SimpleDupline5 = new UcConsumedTooltipViewModel("NetworkSimple_5");
            SimpleDupline6 = new UcConsumedTooltipViewModel("NetworkSimple_6");
            SimpleDupline7 = new UcConsumedTooltipViewModel("NetworkSimple_7");
            // Runs only after all 21 tooltip view models exist, since it sets ImageSource on each
            // of them.
            InitConsumedTooltip();
        }

        #endregion

        #region Properties
        #region ICommand
        private EditLocationCommand _editLocation;

        /// <summary>
        /// Command allowing to edit location
        /// </summary>
        public EditLocationCommand EditLocation { get => _editLocation; set { if (Equals(_editLocation, value)) { return; } _editLocation = value; OnPropertyChanged(); } }

        #endregion

        #region Basic member

        /// <summary>
        /// _id holds the element UId; it is the key passed to UpdateLeafsIsChecked and is rewritten
        /// on every UpdateFromBoundElement.
        /// </summary>
        private int _id;
        /// <summary>
        /// _parentId is set to -1 for a location without a parent, while a function with no current
        /// location keeps its previous value.
        /// </summary>
        private int _parentId;
        private bool _isVisible;
        private string _name;
        private string _family;
        private string _imagePath;
        private string _tooltip;
        private bool _isExpanded;
        private string _partNumber;

        /// <summary>
        /// Id of the controlled element (law)
        /// </summary>
        public int Id { get => _id; set { if (_id == value) { return; } _id = value; OnPropertyChanged(); } }

        /// <summary>
        /// Parent Id of the controlled element (law)
        /// </summary>
        public int ParentId { get => _parentId; set { if (_parentId == value) { return; } _parentId = value; OnPropertyChanged(); } }

        /// <summary>
        /// Is the element should be displayed ?
        /// </summary>
        public bool IsVisible { get => _isVisible; set { if (_isVisible == value) { return; } _isVisible = value; OnPropertyChanged(); } }

        /// <summary>
        /// Name of the location
        /// </summary>
        public string Name { get => _name; set { if (string.Equals(_name, value, StringComparison.Ordinal)) { return; } _name = value; OnPropertyChanged(); } }

        /// <summary>
        /// Family name for the loaction
        /// </summary>
        public string Family { get => _family; set { if (string.Equals(_family, value, StringComparison.Ordinal)) { return; } _family = value; OnPropertyChanged(); } }

        /// <summary>
        /// Image path for viewing.
        /// </summary>
        public string ImagePath { get => _imagePath; set { if (string.Equals(_imagePath, value, StringComparison.Ordinal)) { return; } _imagePath = value; OnPropertyChanged(); } }

        /// <summary>
        /// Tooltip for the current line
        /// </summary>
        public string Tooltip { get => _tooltip; set { if (string.Equals(_tooltip, value, StringComparison.Ordinal)) { return; } _tooltip = value; OnPropertyChanged(); } }

        /// <summary>
        /// Should the tree view node be expanded
        /// </summary>
        public bool IsExpanded { get => _isExpanded; set { if (_isExpanded == value) { return; } _isExpanded = value; OnPropertyChanged(); } }



        /// <summary>
        /// Part number of the controlled element
        /// </summary>
        public string PartNumber { get => _partNumber; set { if (string.Equals(_partNumber, value, StringComparison.Ordinal)) { return; } _partNumber = value; OnPropertyChanged(); } }

        #region UTag

        /// <summary>
        /// Each flag is true while the matching Bound property is non-null, and those setters raise
        /// the flag's change notification. An element implementing several interfaces makes several
        /// flags true, and UpdateFromBoundElement then prefers location, then module, then
        /// function.
        /// </summary>
        public bool IsLocation => BoundLocation != null;
        public bool IsFunction => BoundFunction != null;
        public bool IsModule => BoundModule != null;

        #endregion
        #endregion

        #region UCheckBox

        private bool _isChecked;
        private bool _enableCheckedEvent;
        /// <summary>
        /// A new value is stored and notified first, then, if cascading is enabled, the parent is
        /// told to update the leaves under Id with the new state. Assigning the current value again
        /// does nothing, so no cascade starts.
        /// </summary>
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged();
                    if (_enableCheckedEvent)
                    {
                        _locationViewModel.UpdateLeafsIsChecked(Id, _isChecked);
                    }
                }
            }
        }

        /// <summary>
        /// Turns cascading back on; changes made while it was off are not replayed to the parent.
        /// </summary>
        public void EnableCheckedEvent()
        {
            _enableCheckedEvent = true;
        }

        /// <summary>
        /// While off, IsChecked still changes and notifies, but the parent is not told, so setting
        /// many rows one after another starts no cascade from each of them.
        /// </summary>
        public void DisableCheckedEvent()
        {
            _enableCheckedEvent = false;
        }

        /// <summary>
        /// Set ischeckedvalue
        /// </summary>
        /// <param name="valueToSet">the value to set</param>
        public void SetIsChecked(bool valueToSet)
        {
            // Goes through the IsChecked setter, so whether the parent is told still depends on
            // the current cascading flag.
            IsChecked = valueToSet;
        }

        #endregion

        #region Smart Dupline
        /// <summary>
        /// The smart, wireless and simple groups each hold seven tooltip view models, created in
        /// the constructor with the keys Network_n, NetworkWireless_n and NetworkSimple_n.
        /// </summary>
        private UcConsumedTooltipViewModel _smartDupline1;
        private UcConsumedTooltipViewModel _smartDupline2;
        private UcConsumedTooltipViewModel _smartDupline3;
        private UcConsumedTooltipViewModel _smartDupline4;
        private UcConsumedTooltipViewModel _smartDupline5;
        private UcConsumedTooltipViewModel _smartDupline6;
        private UcConsumedTooltipViewModel _smartDupline7;
        public UcConsumedTooltipViewModel SmartDupline1 { get => _smartDupline1; set { if (Equals(_smartDupline1, value)) { return; } _smartDupline1 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SmartDupline2 { get => _smartDupline2; set { if (Equals(_smartDupline2, value)) { return; } _smartDupline2 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SmartDupline3 { get => _smartDupline3; set { if (Equals(_smartDupline3, value)) { return; } _smartDupline3 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SmartDupline4 { get => _smartDupline4; set { if (Equals(_smartDupline4, value)) { return; } _smartDupline4 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SmartDupline5 { get => _smartDupline5; set { if (Equals(_smartDupline5, value)) { return; } _smartDupline5 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SmartDupline6 { get => _smartDupline6; set { if (Equals(_smartDupline6, value)) { return; } _smartDupline6 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SmartDupline7 { get => _smartDupline7; set { if (Equals(_smartDupline7, value)) { return; } _smartDupline7 = value; OnPropertyChanged(); } }


        /// <summary>
        /// Replacing an instance through its setter does not rerun InitConsumedTooltip, so the new
        /// instance keeps whatever ImageSource it already has.
        /// </summary>
        public UcConsumedTooltipViewModel WiDupline1 { get => _wiDupline1; set { if (Equals(_wiDupline1, value)) { return; } _wiDupline1 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel WiDupline2 { get => _wiDupline2; set { if (Equals(_wiDupline2, value)) { return; } _wiDupline2 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel WiDupline3 { get => _wiDupline3; set { if (Equals(_wiDupline3, value)) { return; } _wiDupline3 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel WiDupline4 { get => _wiDupline4; set { if (Equals(_wiDupline4, value)) { return; } _wiDupline4 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel WiDupline5 { get => _wiDupline5; set { if (Equals(_wiDupline5, value)) { return; } _wiDupline5 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel WiDupline6 { get => _wiDupline6; set { if (Equals(_wiDupline6, value)) { return; } _wiDupline6 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel WiDupline7 { get => _wiDupline7; set { if (Equals(_wiDupline7, value)) { return; } _wiDupline7 = value; OnPropertyChanged(); } }

        public UcConsumedTooltipViewModel SimpleDupline1 { get => _simpleDupline1; set { if (Equals(_simpleDupline1, value)) { return; } _simpleDupline1 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SimpleDupline2 { get => _simpleDupline2; set { if (Equals(_simpleDupline2, value)) { return; } _simpleDupline2 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SimpleDupline3 { get => _simpleDupline3; set { if (Equals(_simpleDupline3, value)) { return; } _simpleDupline3 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SimpleDupline4 { get => _simpleDupline4; set { if (Equals(_simpleDupline4, value)) { return; } _simpleDupline4 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SimpleDupline5 { get => _simpleDupline5; set { if (Equals(_simpleDupline5, value)) { return; } _simpleDupline5 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SimpleDupline6 { get => _simpleDupline6; set { if (Equals(_simpleDupline6, value)) { return; } _simpleDupline6 = value; OnPropertyChanged(); } }
        public UcConsumedTooltipViewModel SimpleDupline7 { get => _simpleDupline7; set { if (Equals(_simpleDupline7, value)) { return; } _simpleDupline7 = value; OnPropertyChanged(); } }

        private UcConsumedTooltipViewModel _wiDupline1;
        private UcConsumedTooltipViewModel _wiDupline2;
        private UcConsumedTooltipViewModel _wiDupline3;
        private UcConsumedTooltipViewModel _wiDupline4;
        private UcConsumedTooltipViewModel _wiDupline5;
        private UcConsumedTooltipViewModel _wiDupline6;
        private UcConsumedTooltipViewModel _wiDupline7;

        private UcConsumedTooltipViewModel _simpleDupline1;
        private UcConsumedTooltipViewModel _simpleDupline2;
        private UcConsumedTooltipViewModel _simpleDupline3;
        private UcConsumedTooltipViewModel _simpleDupline4;
        private UcConsumedTooltipViewModel _simpleDupline5;
        private UcConsumedTooltipViewModel _simpleDupline6;
        private UcConsumedTooltipViewModel _simpleDupline7;

        /// <summary>
        /// Gives all seven members of a group the same pack URI image, one image per group; calling
        /// it again overwrites any image assigned to these instances since.
        /// </summary>
        public void InitConsumedTooltip()
        {
            SmartDupline1.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
            SmartDupline2.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
            SmartDupline3.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
            SmartDupline4.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
            SmartDupline5.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
            SmartDupline6.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
            SmartDupline7.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";

            WiDupline1.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
            WiDupline2.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
            WiDupline3.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
            WiDupline4.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
            WiDupline5.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
            WiDupline6.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
            WiDupline7.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";

            SimpleDupline1.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
            SimpleDupline2.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
            SimpleDupline3.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
            SimpleDupline4.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
            SimpleDupline5.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
            SimpleDupline6.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
            SimpleDupline7.ImageSource = "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
        }
        #endregion

        #region Given
        /// <summary>
        /// Holds the element passed to BoundElement whatever interfaces it implements;
        /// IsBoundElement tests only this field, not the three typed references.
        /// </summary>
        private FENTATIA.Model.Interfaces.IElement _boundElement;

        /// <summary>
        /// Location bound to the current item
        /// </summary>
        public FENTATIA.Model.Interfaces.ILocation BoundLocation
        {
            get => _boundLocation;
            // Only BoundElement and UnboudElement set this; IsLocation is notified before
            // BoundLocation itself, so bindings on either one refresh.
            private set
            {
                if (Equals(_boundLocation, value)) { return; }
                _boundLocation = value;
                OnPropertyChanged("IsLocation");
                OnPropertyChanged();
            }
        }
        private FENTATIA.Model.Interfaces.ILocation _boundLocation;

        /// <summary>
        /// Module bound to the current item
        /// </summary>
        public FENTATIA.Model.Interfaces.IModule BoundModule
        {
            get => _boundModule;
            // Same pattern as BoundLocation: the IsModule notification comes first, then
            // BoundModule.
            private set
            {
                if (Equals(_boundModule, value))
                { return; }
                _boundModule = value;
                OnPropertyChanged("IsModule");
                OnPropertyChanged();
            }
        }
        private FENTATIA.Model.Interfaces.IModule _boundModule;

        /// <summary>
        /// Function bound to the current item
        /// </summary>
        public IFunction BoundFunction
        {
            get => _boundFunction;
            // Same pattern again: IsFunction is notified, then BoundFunction.
            private set
            {
                if (Equals(_boundFunction, value))
                { return; }
                _boundFunction = value;
                OnPropertyChanged("IsFunction");
                OnPropertyChanged();
            }
        }
        private FENTATIA.Model.Interfaces.IFunction _boundFunction;

        /// <summary>
        /// Bound the element to the current row
        /// </summary>
        /// <param name="element">the element</param>
        public void BoundElement(FENTATIA.Model.Interfaces.IElement element)
        {
            // Clearing all three first drops any stale typed reference. For example, rebinding a
            // row from a module to a location raises IsModule going false as well as IsLocation
            // going true.
            BoundLocation = null;
            BoundModule = null;
            BoundFunction = null;
            _boundElement = element;
            // Id is taken from the IElement side before the casts, so every element kind supplies
            // it.
            Id = element.UId;
            // Each as cast gives null when the element lacks that interface, so only the matching
            // flags become true.
            BoundLocation = element as FENTATIA.Model.Interfaces.ILocation;
            BoundModule = element as FENTATIA.Model.Interfaces.IModule;
            BoundFunction = element as FENTATIA.Model.Interfaces.IFunction;
        }

        /// <summary>
        /// Unbound the element
        /// </summary>
        public void UnboudElement()
        {
            // The stored element and all three typed references are cleared, so IsBoundElement and
            // every Is flag turn false.
            _boundElement = null;
            BoundLocation = null;
            BoundModule = null;
            BoundFunction = null;
        }

        /// <summary>
        /// Detects if the row is bounded to an element
        /// </summary>
        /// <returns>true if bounded, false otherwise</returns>
        public bool IsBoundElement()
        {
            return _boundElement != null;
        }

        /// <summary>
        /// Refreshes the display fields from the bound element. elementId is used only when the row
        /// is unbound: the element is looked up in CurrInstallation and bound. If that lookup gives
        /// null, the method returns with the row still unbound and its fields unchanged. For a row
        /// that is already bound, elementId is ignored.
        /// </summary>
        internal void UpdateFromBoundElement(int elementId)
        {
            if (!IsBoundElement())
            {
                // Clears any typed references left over without a stored element before the lookup
                // rebinds the row.
                UnboudElement();
                var resultElement = CurrInstallation[elementId];
                if (resultElement == null)
                {
                    return;
                }
                BoundElement(resultElement);
            }

            // The branches are tested in this order, so a location wins over module and function.
            if (IsLocation)
            {
                Id = BoundLocation.UId;
                // For locations, Tooltip and Family share the same localized family text.
                Family = Tooltip = BoundLocation.Family.Localize();
                Name = BoundLocation.Name;
                // Example: a location whose Parent has UId 5 gets ParentId 5, and a root location
                // with no Parent gets -1.
                ParentId = BoundLocation.Parent == null ? -1 : BoundLocation.Parent.UId;
                // For locations only the family is passed to the image helper, together with
                // false.
                ImagePath = ImageLoaderHelper.GetImageFileInfo(BoundLocation.Family, false);
                // Every refresh sets IsExpanded to true for all three kinds, so a node the user
                // collapsed opens again.
                IsExpanded = true;
                // Only Visibilities.Normal shows the row; any other value hides it.
                IsVisible = BoundLocation.Visibility == Visibilities.Normal;
                IsInContext = BoundLocation.IsInContext;
            }
            else if (IsModule)
            {
                Id = BoundModule.UId;
                Family = BoundModule.Family.Localize();
                Name = BoundModule.Name;
                ParentId = BoundModule.CurrentLocation.UId;
                // The module image path comes from the file info in its own Informations, not from
                // ImageLoaderHelper.
                ImagePath = BoundModule.Informations.ImageFileInfo.FullName;
                // The module tooltip is its part number text, unlike locations and functions,
                // which use the localized family.
                Tooltip = BoundModule.PartNumber.ToUserString();
                IsExpanded = true;
                IsVisible = BoundModule.Visibility == Visibilities.Normal;
                IsInContext = BoundModule.IsInContext;
            }
            else if (IsFunction)
            {
                Id = BoundFunction.UId;
                Family = Tooltip = BoundFunction.Family.Localize();
                Name = BoundFunction.Name;
                // With no current location, ParentId is left at whatever value it held before.
                if (BoundFunction.CurrentLocation != null)
                {
                    ParentId = BoundFunction.CurrentLocation.UId;
                }
                // The whole function object goes to ImageLoaderHelper, whereas locations pass only
                // their family.
                ImagePath = ImageLoaderHelper.GetImageFileInfo(BoundFunction, false);
                IsExpanded = true;
                // Environmental sensor functions are always shown, whatever their Visibility
                // value.
                if (BoundFunction.Family == ElementFamilies.Module__EnvironmentalSensor)
                {
                    IsVisible = true;
                }
                else
                {
                    IsVisible = BoundFunction.Visibility == Visibilities.Normal;
                }

                // IsInContext is copied in all three branches, so it follows the bound element on
                // each refresh.
                IsInContext = BoundFunction.IsInContext;
            }
        }

        #endregion
        #endregion
    }
}
