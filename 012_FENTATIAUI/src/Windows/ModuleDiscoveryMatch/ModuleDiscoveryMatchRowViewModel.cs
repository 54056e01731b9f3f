/*
 * Holds the data for one row of the match dialog's table, one discovered module. Each setter
 * stores the new value and raises PropertyChanged only when the value differs from the stored one.
 * The text SIN is used for display, and the three integer parts are what ConfirmCommand copies
 * into the module being matched. Family, SubFamily and FwRevision are filled only for modules
 * found under a submaster and stay null for submaster rows.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.ModuleDiscoveryMatch
{
    public class ModuleDiscoveryMatchRowViewModel : BaseViewModel
    {
        //------------------------------------------------------------------
        private int? fwRevision = null;
        /// <summary>
        /// Stays null on submaster rows; ConfirmCommand reads it only for non-submaster modules,
        /// where null becomes revision 0.
        /// </summary>
        public int? FwRevision
        {
            get { return fwRevision; }
            set
            {
                // Equals on two nullable ints treats null and null as equal, so setting null over
                // null raises no event.
                if (Equals(fwRevision, value)) return;
                fwRevision = value;
                OnPropertyChanged("FwRevision");
            }
        }

        private int? family = null;
        public int? Family
        {
            get { return family; }
            set
            {
                if (Equals(family, value)) return;
                family = value;
                OnPropertyChanged("Family");
            }
        }

        private int? subFamily = null;
        public int? SubFamily
        {
            get { return subFamily; }
            set
            {
                if (Equals(subFamily, value)) return;
                subFamily = value;
                OnPropertyChanged("SubFamily");
            }
        }

        /// <summary>
        /// Stored as int, but ConfirmCommand converts it with Convert.ToByte, so only values from 0
        /// to 255 can be confirmed.
        /// </summary>
        private int sinHigh;
        public int SinHigh
        {
            get { return sinHigh; }
            set
            {
                if (sinHigh == value) return;
                sinHigh = value;
                OnPropertyChanged("SinHigh");
            }
        }

        private int sinMed;
        public int SinMed
        {
            get { return sinMed; }
            set
            {
                if (sinMed == value) return;
                sinMed = value;
                OnPropertyChanged("SinMed");
            }
        }

        private int sinLow;
        public int SinLow
        {
            get { return sinLow; }
            set
            {
                if (sinLow == value) return;
                sinLow = value;
                OnPropertyChanged("SinLow");
            }
        }

        /// <summary>
        /// Set from the reference module's image file, not from the discovered device, so every row
        /// in one list shows the same image.
        /// </summary>
        private string _imagePath;
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value;
                    OnPropertyChanged(nameof(ImagePath));
                }
            }
        }

        /// <summary>
        /// The user-facing form of the part number produced by ToUserString.
        /// </summary>
        private string _partNumber;
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (_partNumber != value)
                {
                    _partNumber = value;
                    OnPropertyChanged(nameof(PartNumber));
                }
            }
        }

        /// <summary>
        /// Filled only for modules found under a submaster; submaster rows leave it null.
        /// </summary>
        private string _networkName;
        public string NetworkName
        {
            get { return _networkName; }
            set
            {
                if (_networkName != value)
                {
                    _networkName = value;
                    OnPropertyChanged(nameof(NetworkName));
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// The string form of the discovered SinAddress, in the same format
        /// InstallationNotContainsSin compares against.
        /// </summary>
        private string _sin;
        public string Sin
        {
            get { return _sin; }
            set
            {
                if (_sin != value)
                {
                    _sin = value;
                    OnPropertyChanged(nameof(Sin));
                }
            }
        }
    }
}
