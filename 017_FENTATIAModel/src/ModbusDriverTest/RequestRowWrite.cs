using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// One variable to write in a read/write test: Address is the hex address, Length is in words
    /// and HexVal is the value, most significant word first.
    /// </summary>
    public class RequestRowWrite
    {
        public string VariableName { get; set; }
        public string BitfieldLabel { get; set; }
        public string Address { get; set; }
        public int AddressInteger => DriverVar.ConvertHexToInt(Address);
        public int Length { get; set; }
        public VARTYPE Type { get; set; }
        public string HexVal { get; set; }
        public bool IsDigital { get; set; }
    }
}
