/*
 * Holds the editable settings of one Modbus TCP/IP master connection so a WPF view can bind to
 * them. The settings are identifiers, name, endpoint, timing, word order and six read/write remap
 * strings. Each property setter stores the value and raises PropertyChanged only when the value
 * differs from the stored one, and no setter validates or converts its input. The constructor
 * builds the word-order lookup once from the WordOrder enum, so it is ready before any binding
 * reads DicWordOrder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using FENTATIA.Model.Management.Modbus.Master.Connections;

namespace FENTATIA.UI.Wizards.AddModule.MasterGenerator
{
    public class MasterGeneratorTCPIPMasterViewModel : INotifyPropertyChanged
    {
        private int _connectionUId;
        private string _name;
        private string _ipAddress;
        private int _iPport;
        private int _responseTimeout;
        private int _requestInterval;
        private int _installationUId;

        private WordOrder _selectedWordOrder;
        /// <summary>
        /// Maps each WordOrder value to its enum name as text. The constructor fills it, and
        /// DicWordOrder can replace it as a whole.
        /// </summary>
        private Dictionary<WordOrder, string> _dicWordOrder;

        private string _writeOneWordRemap;
        private string _writeTwoWordRemap;
        private string _writeFourWordRemap;

        private string _readOneWordRemap;
        private string _readTwoWordRemap;
        private string _readFourWordRemap;
        /// <summary>
        /// The null-conditional invoke means raising a change with no subscribers does nothing.
        /// Every setter passes its name through nameof, so a renamed property stays in step with
        /// the event.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public MasterGeneratorTCPIPMasterViewModel()
        {
            // The field has no initializer, so on a new instance this test is always true and the
            // lookup is always built here.
            if(_dicWordOrder == null)
            {
                FillWordOrder();
            }
        }

        private void FillWordOrder()
        {
            // A new dictionary is created on each call. Enum.GetValues returns one entry per named
            // member, so two members sharing the same underlying value would make Add throw
            // ArgumentException.
            _dicWordOrder = new Dictionary<WordOrder, string>();
            foreach (var word in Enum.GetValues(typeof(WordOrder)))
            {
                // ToString on the boxed enum value gives the member name, which becomes the
                // dictionary's text value.
                _dicWordOrder.Add((WordOrder)word, word.ToString());
            }
        }
        
        public int ConnectionUId
        {
            get => _connectionUId;
            set
            {
                // Because of the equality guard, assigning the current value again raises no
                // event, so two-way bindings that write back the same value do not cause extra
                // notifications.
                if (_connectionUId != value)
                {
                    _connectionUId = value;
                    OnPropertyChanged(nameof(ConnectionUId));
                }
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                // String != compares contents, so assigning an equal string, or null over null,
                // stays silent.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    OnPropertyChanged(nameof(IpAddress));
                }
            }
        }

        /// <summary>
        /// Any int is accepted, including zero or negative values; no port range is enforced here.
        /// </summary>
        public int IpPort
        {
            get => _iPport;
            set
            {
                if (_iPport != value)
                {
                    _iPport = value;
                    OnPropertyChanged(nameof(IpPort));
                }
            }
        }

        /// <summary>
        /// The timeout and the interval below are stored as plain ints; their unit is not set by
        /// this class.
        /// </summary>
        public int ResponseTimeout
        {
            get => _responseTimeout;
            set
            {
                if (_responseTimeout != value)
                {
                    _responseTimeout = value;
                    OnPropertyChanged(nameof(ResponseTimeout));
                }
            }
        }

        public int RequestInterval
        {
            get => _requestInterval;
            set
            {
                if (_requestInterval != value)
                {
                    _requestInterval = value;
                    OnPropertyChanged(nameof(RequestInterval));
                }
            }
        }

        public int InstallationUId
        {
            get => _installationUId;
            set
            {
                if (_installationUId != value)
                {
                    _installationUId = value;
                    OnPropertyChanged(nameof(InstallationUId));
                }
            }
        }

        public WordOrder SelectedWordOrder
        {
            get => _selectedWordOrder;
            set
            {
                if (_selectedWordOrder != value)
                {
                    _selectedWordOrder = value;
                    OnPropertyChanged(nameof(SelectedWordOrder));
                }
            }
        }
        
        public Dictionary<WordOrder, string> DicWordOrder
        {
            get => _dicWordOrder;
            set
            {
                // This compares references. A different dictionary with identical entries still
                // raises the event, while adding to or removing from the current dictionary raises
                // nothing.
                if (_dicWordOrder != value)
                {
                    _dicWordOrder = value;
                    OnPropertyChanged(nameof(DicWordOrder));
                }
            }
        }

        /// <summary>
        /// The remap strings are kept exactly as entered; this view model does no parsing.
        /// </summary>
        public string WriteOneWordRemap
        {
            get => _writeOneWordRemap;
            set
            {
                if (_writeOneWordRemap != value)
                {
                    _writeOneWordRemap = value;
                    OnPropertyChanged(nameof(WriteOneWordRemap));
                }
            }
        }

        public string WriteTwoWordRemap
        {
            get => _writeTwoWordRemap;
            set
            {
                if (_writeTwoWordRemap != value)
                {
                    _writeTwoWordRemap = value;
                    OnPropertyChanged(nameof(WriteTwoWordRemap));
                }
            }
        }

        public string WriteFourWordRemap
        {
            get => _writeFourWordRemap;
            set
            {
                if (_writeFourWordRemap != value)
                {
                    _writeFourWordRemap = value;
                    OnPropertyChanged(nameof(WriteFourWordRemap));
                }
            }
        }

        public string ReadOneWordRemap
        {
            get => _readOneWordRemap;
            set
            {
                if (_readOneWordRemap != value)
                {
                    _readOneWordRemap = value;
                    OnPropertyChanged(nameof(ReadOneWordRemap));
                }
            }
        }

        public string ReadTwoWordRemap
        {
            get => _readTwoWordRemap;
            set
            {
                if (_readTwoWordRemap != value)
                {
                    _readTwoWordRemap = value;
                    OnPropertyChanged(nameof(ReadTwoWordRemap));
                }
            }
        }

        public string ReadFourWordRemap
        {
            get => _readFourWordRemap;
            set
            {
                if (_readFourWordRemap != value)
                {
                    _readFourWordRemap = value;
                    OnPropertyChanged(nameof(ReadFourWordRemap));
                }
            }
        }
    }
}
