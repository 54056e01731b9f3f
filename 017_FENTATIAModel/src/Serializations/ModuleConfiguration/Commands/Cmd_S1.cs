/*
 * Five-byte S1 command whose frame starts as the S1 template from CommandFrameFactory, with byte 0
 * preset, and exposes bytes 1 to 4 as three MAC bytes and a node address. The chained this() call
 * must run first so the frame exists before the property setters write into it.
 */
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class Cmd_S1 : CommandBase
    {
        /// <summary>
        /// These indices share frame slots with the base class: 1 is OffsetByte, 3 is Data3 and 4
        /// is Data4, so writing one name also changes the other.
        /// </summary>
        private const int DPCOM_MACADDR_A = 1;
        private const int DPCOM_MACADDR_B = 2;
        private const int DPCOM_MACADDR_C = 3;
        private const int DPCOM_NODEADDR = 4;

        public Cmd_S1() : base(AvailableCommands.S1)
        {
        }

        public Cmd_S1(byte macA, byte macB, byte macC, byte address) : this()
        {
            MacA = macA;
            MacB = macB;
            MacC = macC;
            Address = address;
            
        }

        public byte MacA
        {
            get {
                return GetByte(DPCOM_MACADDR_A);
            }
            set {
                SetByte(DPCOM_MACADDR_A, value);
            }
        }

        public byte MacB
        {
            get {
                return GetByte(DPCOM_MACADDR_B);
            }
            set {
                SetByte(DPCOM_MACADDR_B, value);
            }
        }

        public byte MacC
        {
            get {
                return GetByte(DPCOM_MACADDR_C);
            }
            set {
                SetByte(DPCOM_MACADDR_C, value);
            }
        }

        public byte Address
        {
            get {
                return GetByte(DPCOM_NODEADDR);
            }
            set {
                SetByte(DPCOM_NODEADDR, value);
            }
        }
    }
}
