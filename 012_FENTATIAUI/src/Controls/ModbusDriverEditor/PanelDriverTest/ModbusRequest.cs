/*
 * Plain data holder for the parameters of one Modbus request, with no logic of its own.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    public class ModbusRequest
    {
        public byte SlaveAddress { get; set; }
        public int FunctionCode { get; set; }
        public ushort StartAddress { get; set; }
        public ushort RegistersNumber { get; set; }
        public int ResponseTimeout { get; set; }
    }
}
