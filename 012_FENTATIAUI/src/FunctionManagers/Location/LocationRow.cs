/*
 * Wraps one ILocation as an editable tree row for LocationViewModel. The constructor records the
 * parent id, type index and name so that IsChanged can compare against them later. A row whose
 * ParentId equals its own Id is a root. Renaming a row asks the view model to rebuild every path
 * name.
 */
using System.Windows.Media;

using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Assets;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.Location;

using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.UI.FunctionManagers.Location
{
    public class LocationRow : BaseViewModel
    {
        private readonly LocationViewModel _vm;
        private int _parentId;
        private bool _expanded;
        private readonly int _originalParentId;
        private readonly LocIndexEnum _originaIndex;
        private readonly string _originaName;
        private string _name;
        private string _pathName;

        public LocationRow(ILocation iLoc, LocationViewModel viewModel)
        {
			// This must come before Name is set below, because the Name setter calls
			// _vm.GeneratePathLocations.
			_vm = viewModel;

			Iloc = iLoc;
            Id = Iloc.UId;
            // A root location's ParentLoc is itself, so Id == ParentId. SaveLocations writes that
            // self-reference for any row without a parent row.
            ParentId = Iloc.ParentLoc.UId;
            
            Index = (LocIndexEnum)Iloc.ToolElement.Index;
            Name = Iloc.Name;
            ImagePath = ObjectTypeManager.Instance.GetLocationIconFromIndex((int)Index);
            FamilyIndex = iLoc.GetFamilyIndex();

			_originalParentId = ParentId;
            _originaIndex = Index;
            _originaName = Name;
        }
        public ILocation Iloc { get; }
        public int Id { get; }       
        public int ParentId
        {
            get => _parentId;
            set
            {
                if (_parentId == value) return;
                _parentId = value;
                OnPropertyChanged(nameof(ParentId));
            }
        }
        public bool Expanded
        {
            get => _expanded;
            set
            {
                if (_expanded == value) return;
                _expanded = value;
                OnPropertyChanged(nameof(Expanded));
            }
        }
        public ImageSource ImagePath { get; }
        public LocIndexEnum Index { get; }
        public string FamilyIndex { get; }
        /// <summary>
        /// This check also writes the current Name back into Iloc and its name property, so calling
        /// it has side effects.
        /// </summary>
        public bool IsChanged()
        {
            var isChanged = _originalParentId != ParentId || (_originaIndex != Index || _originaName != Name);
            if (isChanged)
            {
                // we have to change as well the Iloc properties
                Iloc.Name = Name;
                Iloc.PropName.Name.Value = Name;
			}
            return isChanged;
        }
  
        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                // An empty or null name is replaced by the location's DefName, so a row is never
                // left without a name.
                _name = string.IsNullOrEmpty(value) ? Iloc.DefName : value;
                OnPropertyChanged(nameof(Name));
				// The view model skips this rebuild while its _disableUpdate flag is set, which
				// happens during the initial load.
				_vm.GeneratePathLocations();
			}
        }
        public string PathName
        {
            get => _pathName;
            set
            {
                if (string.Equals(_pathName, value, System.StringComparison.Ordinal)) return;
                _pathName = value;
                OnPropertyChanged(nameof(PathName));
            }
        }
    }
}
