/*
 * Describes one Modbus register entry. It carries its identity and names, the function, size and
 * data type, address data, up to three variable names, the publish mode and a note reference.
 * Flags mark it as a signal or a command and set its visibility.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.GatewayModbus.Map;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using static FENTATIA.Model.GatewayModbus.Note.Note;
using FENTATIA.Common;
using static FENTATIA.Common.Used;

namespace FENTATIA.Model.GatewayModbus
{
    public class ModbusInfoObject
    {
        public ModbusInfoObject()
        {
            // Id starts at -1 and not 0, so an entry that was never given an id can be told apart
            // from one with id 0.
            Id = -1;
            // AddressOffset also starts at -1 to mark "not set", while Address, Function and
            // DataTypeUser start at the default 0, so a zero in them does not show whether a value
            // was ever assigned.
            AddressOffset = -1;
        }
        // Element
        public IElement Element { get; set; }
        // identificatore
        public int Id { get; set; }
        // signal
        public bool IsSignal { get; set; }
        // GESTIONE GRUPPI MULTIPLI
        public bool IsNotVisible { get; set; }
        // signal used
        public UsedEnum SignalUsed { get; set; }
        // AssetName
        public string AssetName { get; set; }
        // SysName
        public string SysName { get; set; }
        // label
        public string Label { get; set; }
        // FullName
        public string FullName { get; set; }
        // function
        public int Function { get; set; }
        // SizeInfo
        public SizeDynamic SizeInfo { get; set; }
        // dataTypeIsUser
        public bool DataTypeManual { get; set; }
        // dataType
        public int DataTypeUser { get; set; }
        // addressOffset
        public int AddressOffset { get; set; }
        // address
        public int Address { get; set; }
        // varName1,2,3
        public string VarName1 { get; set; }
        public string VarName2 { get; set; }
        public string VarName3 { get; set; }
        public bool IsCommand { get; set; }
        // PublishMode
        public PublishMode Published { get; set; }
        // Proprietà aggiunta per Drag&Drop 4/4
        public int Index { get; set; }
        // NoteReference
        public NoteEnum NoteReference { get; set; }
    }
}
