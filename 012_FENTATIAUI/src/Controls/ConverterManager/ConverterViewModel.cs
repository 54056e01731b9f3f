/*
 * Holds one converter's settings plus an error flag as bindable properties. Every setter compares
 * the new value with the stored one, and it raises a change notification only when they differ.
 * Copying identical values in again therefore causes no refresh. The properties do no validation,
 * so any port, timeout or text is accepted as given.
 */
using FENTATIA.Model.Management.Modbus.Converter;

namespace FENTATIA.UI.Controls.ConverterManager
{
    /// <summary>
    /// One row of the converter manager's grid: a converter's fields, as the manager's view model
    /// copies them from and back to the model (CreateConverterViewModel, CreateConverter).
    /// </summary>
    public class ConverterViewModel : BaseViewModel
    {
        private int _idConverter;
        private string _description;
        private string _ipAddress;
        private bool _isEnable;
        private string _notes;
        private int _port;
        private ProtocolEnum _protocol;
        private int _timeout;
        private bool _hasError;

        /// <summary>
        /// The converter manager's view model that holds the row.
        /// </summary>
        private readonly ConverterManagerViewModel _converterManagerViewModel;

        /// <summary>
        /// The owning manager view model is required up front, and the readonly field keeps that
        /// reference for the row's whole life.
        /// </summary>
        public ConverterViewModel(ConverterManagerViewModel converterManagerViewModel)
        {
            _converterManagerViewModel = converterManagerViewModel;
        }

        public int IdConverter
        {
            get { return _idConverter; }
            set
            {
                // Setting the same id again leaves the field alone and raises no event, so
                // repeated copies from the model stay silent.
                if (_idConverter != value)
                {
                    _idConverter = value;
                    OnPropertyChanged(nameof(IdConverter));
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                // String == compares by value, so an equal text in a new instance is no change,
                // while going from null to an empty string counts as one.
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    OnPropertyChanged(nameof(IpAddress));
                }
            }
        }

        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                if (_isEnable != value)
                {
                    _isEnable = value;
                    OnPropertyChanged(nameof(IsEnable));
                }
            }
        }

        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    _notes = value;
                    OnPropertyChanged(nameof(Notes));
                }
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                if (_port != value)
                {
                    _port = value;
                    OnPropertyChanged(nameof(Port));
                }
            }
        }

        public ProtocolEnum Protocol
        {
            get { return _protocol; }
            set
            {
                // The enum is compared by its underlying value, so any ProtocolEnum value, named
                // or not, is stored without a check.
                if (_protocol != value)
                {
                    _protocol = value;
                    OnPropertyChanged(nameof(Protocol));
                }
            }
        }

        public int Timeout
        {
            get { return _timeout; }
            set
            {
                if (_timeout != value)
                {
                    _timeout = value;
                    OnPropertyChanged(nameof(Timeout));
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, HasError is not a converter field; it is only stored and
        /// notified here, and nothing in this class derives it from the other values.
        /// </summary>
        public bool HasError
        {
            get { return _hasError; }
            set
            {
                if (_hasError != value)
                {
                    _hasError = value;
                    OnPropertyChanged(nameof(HasError));
                }
            }
        }
    }
}
