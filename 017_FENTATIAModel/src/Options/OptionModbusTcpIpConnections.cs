/*
 * Keeps the connection settings for one Modbus TCP/IP device and raises OnPropertyChanged only
 * when a setting really changes. Every setter captures its default before it compares the new
 * value with the current one. So the very first assignment fixes the default even when it equals
 * the field's initial value. Reset writes the captured defaults back through the same setters, so
 * only settings that have moved away from their defaults raise a notification.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// How the tool reaches a Modbus TCP/IP device: its address and port, its Modbus id and the
    /// reply timeout (ms).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionModbusTcpIpConnections : Option
    {
        private string _ipAddress;
        private string _default_ipAddress;
        /// <summary>
        /// A separate flag is needed because a string default may itself be null, and a null
        /// default could not be told apart from a default that was never captured.
        /// </summary>
        private bool _isIpAddressDefaultSet;
        private int _port;
        /// <summary>
        /// Null means no value has been assigned yet, so 0 can still be recorded as a real default.
        /// </summary>
        private int? _default_port;
        private int _modbusId;
        private int? _default_modbusId;
        private int _timeout;
        private int? _default_timeout;

        public OptionModbusTcpIpConnections() : base(OptionFamilies.Module_ModbusTcpIpConnectionOptions) { }

        public OptionModbusTcpIpConnections(IElement owner) : base(OptionFamilies.Module_ModbusTcpIpConnectionOptions, owner) { }

        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                if (!_isIpAddressDefaultSet)
                {
                    _default_ipAddress = value;
                    _isIpAddressDefaultSet = true;
                }
                if (_ipAddress == value)
                    return;
                _ipAddress = value;
                OnPropertyChanged(nameof(IpAddress));
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                if (!_default_port.HasValue)
                    _default_port = value;
                if (_port == value)
                    return;
                _port = value;
                OnPropertyChanged(nameof(Port));
            }
        }

        public int ModbusId
        {
            get { return _modbusId; }
            set
            {
                if (!_default_modbusId.HasValue)
                    _default_modbusId = value;
                if (_modbusId == value)
                    return;
                _modbusId = value;
                OnPropertyChanged(nameof(ModbusId));
            }
        }

        public int Timeout
        {
            get { return _timeout; }
            set
            {
                if (!_default_timeout.HasValue)
                    _default_timeout = value;
                if (_timeout == value)
                    return;
                _timeout = value;
                OnPropertyChanged(nameof(Timeout));
            }
        }

        /// <summary>
        /// Settings that were never assigned keep their current value. Example: Port is first set
        /// to 502 and later to 1502; Reset assigns 502 again, which raises one Port notification
        /// and leaves the recorded default unchanged.
        /// </summary>
        public override void Reset()
        {
            if (_isIpAddressDefaultSet)
                IpAddress = _default_ipAddress;
            if (_default_port.HasValue)
                Port = _default_port.Value;
            if (_default_modbusId.HasValue)
                ModbusId = _default_modbusId.Value;
            if (_default_timeout.HasValue)
                Timeout = _default_timeout.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }
    }
}
