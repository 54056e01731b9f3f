using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Tokens
{
    /// <summary>
    /// One published register as the user placed it, checked against the others: two registers of
    /// the same kind under the same Modbus id must not share a word.
    /// </summary>
    public class ModbusValidate
    {
        public enum FlagErr
        {
            Idle,
            Ok,
            Error
        }

        public ModbusValidate(int modbusId, int address, int numOfWords, int idx, ModbusRegisters register, FlagErr errFlag, string name)
        {
            ModbusId = modbusId;
            Address = address;
            NumOfWords = numOfWords;
            Idx = idx;
            Register = register;
            ErrFlag = errFlag;
            Name = name;
        }

        public int ModbusId { get; }

        public int Address { get; }

        public int NumOfWords { get; }

        /// <summary>Position of the row in the caller's list.</summary>
        public int Idx { get; }

        public ModbusRegisters Register { get; }

        public FlagErr ErrFlag { get; set; }

        public string Name { get; }

        /// <summary>True when the two registers are of one kind under one id and share a word.</summary>
        public bool Overlaps(ModbusValidate other)
        {
            return other.ModbusId == ModbusId && other.Register == Register
                   && other.Address < Address + NumOfWords && Address < other.Address + other.NumOfWords;
        }
    }
}
