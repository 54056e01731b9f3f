/*
 * Keeps one driver's list data as properties, each backed by its own field and set through
 * SetField, and Update copies another row's values into this same instance.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList
{
    /// <summary>
    /// One row of the driver list: the driver's id, name, brand, version, type, status, compile
    /// date and lock.
    /// </summary>
    public class RowDriverViewModel : BaseViewModel
    {
        /// <summary>
        /// IdDriver is overwritten by Update like every other value, so it is not fixed for the
        /// row's life.
        /// </summary>
        private long _idDriver;
        public long IdDriver { get => _idDriver; set => SetField(ref _idDriver, value); }

        private string _driverName;
        public string DriverName { get => _driverName; set => SetField(ref _driverName, value); }

        private string _driverBrand;
        public string DriverBrand { get => _driverBrand; set => SetField(ref _driverBrand, value); }

        private string _driverVersion;
        public string DriverVersion { get => _driverVersion; set => SetField(ref _driverVersion, value); }

        private string _driverType;
        public string DriverType { get => _driverType; set => SetField(ref _driverType, value); }

        private StatusCodeEnum _statusCode;
        public StatusCodeEnum StatusCode { get => _statusCode; set => SetField(ref _statusCode, value); }

        private string _driverCompileDate;
        /// <summary>
        /// The compile date is kept as text, not a DateTime, so it is shown exactly as given.
        /// </summary>
        public string DriverCompileDate { get => _driverCompileDate; set => SetField(ref _driverCompileDate, value); }

        private bool _driverLock;
        public bool DriverLock { get => _driverLock; set => SetField(ref _driverLock, value); }

        /// <summary>
        /// Takes the other row's values, keeping this row (and the grid's selection of it).
        /// </summary>
        public void Update(RowDriverViewModel other)
        {
            // There is no null check on other, so a null argument throws here before any property
            // changes.
            IdDriver = other.IdDriver;
            DriverName = other.DriverName;
            DriverBrand = other.DriverBrand;
            DriverVersion = other.DriverVersion;
            DriverType = other.DriverType;
            StatusCode = other.StatusCode;
            DriverCompileDate = other.DriverCompileDate;
            // Values are set one at a time in this order, so anything watching an earlier property
            // can see a row that is only partly updated.
            DriverLock = other.DriverLock;
        }
    }
}
