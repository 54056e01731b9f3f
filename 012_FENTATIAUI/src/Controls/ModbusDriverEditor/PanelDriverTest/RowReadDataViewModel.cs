/*
 * Holds, as text, what a driver test read for one variable, next to the variable's address, type,
 * length and swap. Every property stores its value through the base class's SetField. The hex,
 * decimal and binary texts are independent fields. Nothing here converts one into another, so
 * whatever fills the row must keep them consistent.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    /// <summary>
    /// One read-data row of a test frame: the variable and the value read for it, as hex, decimal
    /// and binary text, plain and with the variable's swap applied.
    /// </summary>
    public class RowReadDataViewModel : BaseViewModel
    {
        private string _variableName;
        public string VariableName { get => _variableName; set => SetField(ref _variableName, value); }

        private string _bitfieldLabel;
        public string BitfieldLabel { get => _bitfieldLabel; set => SetField(ref _bitfieldLabel, value); }

        private string _address;
        public string Address { get => _address; set => SetField(ref _address, value); }

        /// <summary>
        /// The read shape is described only by IsDigital, Length and Type; this class never uses
        /// them to format the values.
        /// </summary>
        private bool _isDigital;
        public bool IsDigital { get => _isDigital; set => SetField(ref _isDigital, value); }

        private int _length;
        public int Length { get => _length; set => SetField(ref _length, value); }

        private VARTYPE _type;
        public VARTYPE Type { get => _type; set => SetField(ref _type, value); }

        private string _swap;
        public string Swap { get => _swap; set => SetField(ref _swap, value); }

        private string _hexVal;
        public string HexVal { get => _hexVal; set => SetField(ref _hexVal, value); }

        /// <summary>
        /// The swapped counterpart of HexVal; bindings must use the name HewSwapVal exactly as
        /// spelled.
        /// </summary>
        private string _hewSwapVal;
        public string HewSwapVal { get => _hewSwapVal; set => SetField(ref _hewSwapVal, value); }

        private string _decVal;
        public string DecVal { get => _decVal; set => SetField(ref _decVal, value); }

        private string _decSwapVal;
        public string DecSwapVal { get => _decSwapVal; set => SetField(ref _decSwapVal, value); }

        private string _binaryVal;
        public string BinaryVal { get => _binaryVal; set => SetField(ref _binaryVal, value); }

        private string _binarySwapVal;
        public string BinarySwapVal { get => _binarySwapVal; set => SetField(ref _binarySwapVal, value); }
    }
}
