/*
 * Holds one diagnostic error flag as a RAM address, a bit number within that address and an error
 * type; the constructor sets them, and afterwards only code inside the assembly can change them.
 */
using FENTATIA.Model.Diagnostics;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    public class ErrorBit
    {
        public ErrorBit(int ramAddress, int bitNum, DiagnosticInfoDigitalModule.ErrorsType name)
        {
            RamAddress = ramAddress;
            BitNum = bitNum;
            Name = name;
        }

        public int RamAddress { get; internal set; }

        public int BitNum { get; internal set; }

        public DiagnosticInfoDigitalModule.ErrorsType Name { get; internal set; }
    }
}
