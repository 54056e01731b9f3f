using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// One variable of a test response: its raw hex value, the value after the variable's swaps,
    /// and their decimal and binary forms.
    /// </summary>
    public class ResponseRowDetail
    {
        public string VariableName { get; set; }
        public string BitfieldLabel { get; set; }
        public string Address { get; set; }
        public int Length { get; set; }
        public VARTYPE Type { get; set; }
        public bool IsDigital { get; set; }
        public string Swap { get; set; }
        public string HexVal { get; set; }
        public string HewSwapVal { get; set; }
        public string DecVal { get; set; }
        public string DecSwapVal { get; set; }
        public string BinaryVal { get; set; }
        public string BinarySwapVal { get; set; }
    }
}
