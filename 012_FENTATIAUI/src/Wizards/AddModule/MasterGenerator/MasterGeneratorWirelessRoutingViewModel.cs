/*
 * Holds one row of the routing tree: a node id, its parent id and display data for the module at
 * that node. Each setter raises PropertyChanged only when the value actually changes. String
 * properties compare with ==, which is ordinal in C#.
 */
using System.ComponentModel;

namespace FENTATIA.UI.Wizards.AddModule.MasterGenerator
{
    public class MasterGeneratorWirelessRoutingViewModel : INotifyPropertyChanged
    {
        private int _uId;
        private string _imagePath;
        /// <summary>
        /// Id of the parent node in the routing tree. Step2_RoutingTree fills it from
        /// NodeListItem.ParentId, or with -1 for a module not yet in the installation, and writes
        /// it back as ParentId when the page hides.
        /// </summary>
        private int _providerId;
        private string _name;

        private string _partNumber;
        private string _partNumberEnum;
        private string _sin;
        private string _location;

        public int UId
        {
            get => _uId;
            set
            {
                if (_uId == value) return;
                _uId = value;
                OnPropertyChanged(nameof(UId));
            }
        }

        public string ImagePath
        {
            get => _imagePath;
            set
            {
                if (_imagePath == value) return;
                _imagePath = value;
                OnPropertyChanged(nameof(ImagePath));
            }
        }

        public int ProviderId
        {
            get => _providerId;
            set
            {
                if (_providerId == value) return;
                _providerId = value;
                OnPropertyChanged(nameof(ProviderId));
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Display text made by ToUserString. PartNumberEnum holds the raw part number, and that
        /// raw value is the one Step2_RoutingTree compares when it builds the node list.
        /// </summary>
        public string PartNumber
        {
            get => _partNumber;
            set
            {
                if (_partNumber == value) return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        public string PartNumberEnum
        {
            get => _partNumberEnum;
            set
            {
                if (_partNumberEnum == value) return;
                _partNumberEnum = value;
                OnPropertyChanged(nameof(PartNumberEnum));
            }
        }


        public string Sin
        {
            get => _sin;
            set
            {
                if (_sin == value) return;
                _sin = value;
                OnPropertyChanged(nameof(Sin));
            }
        }


        public string Location
        {
            get => _location;
            set
            {
                if (_location == value) return;
                _location = value;
                OnPropertyChanged(nameof(Location));
            }
        }

        /// <summary>
        /// The null-conditional call means raising with no subscribers does nothing instead of
        /// throwing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
