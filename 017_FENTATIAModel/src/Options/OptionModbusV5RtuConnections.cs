using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The serial connection of a Modbus RTU device on a V5 controller's converter: the same
    /// settings as on the other controllers (converter, Modbus id, baud rate, data length, stop
    /// bits, parity), under the V5 family.
    /// </summary>
    [Serializable]
    public class OptionModbusV5RtuConnections : OptionModbusRtuConnections
    {
        public OptionModbusV5RtuConnections() : base()
        {
            OptionFamily = OptionFamilies.Module_ModbusV5RtuConnectionOptions;
            Name = OptionFamily.ToString();
        }

        public OptionModbusV5RtuConnections(IElement owner) : base(owner)
        {
            OptionFamily = OptionFamilies.Module_ModbusV5RtuConnectionOptions;
            Name = OptionFamily.ToString();
        }
    }
}
