/*
 * Builds the initial byte frame for a command: a zeroed array of the requested length with the
 * command's fixed template bytes written at set positions. Commands without a case, None included,
 * come back all zero, which is how the serializer obtains blank 35-byte frames. Cases that write
 * index 4 or index 3 need a frameLen of at least 5 or 4, or the write throws
 * IndexOutOfRangeException.
 */
using System.Collections;
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal static class CommandFrameFactory
    {
        /// <summary>
        /// Several names share an index: DATA1 and MACADDR_A are both 1, and DATA3 and MACADDR_C
        /// are both 3, matching the fields Cmd_S1 reads at the same positions.
        /// </summary>
        private const int DPCOM_PARAMTYPE = 0;
        private const int DPCOM_DATA1 = 1;
        private const int DPCOM_MACADDR_A = 1;
        private const int DPCOM_MACADDR_B = 2;
        private const int DPCOM_MACADDR_C = 3;
        private const int DPCOM_DATA3 = 3;
        private const int DPCOM_NODEADDR = 4;

        public static byte[] GetFrame(AvailableCommands cmd, int frameLen = 5)
        {
            byte[] frame = new byte[frameLen];
            for (int i = 0; i < frame.Length; i++)
            {
                frame[i] = 0x00;
            }

            switch (cmd)
            {
                case AvailableCommands.S1:
                    frame[DPCOM_PARAMTYPE] = 0xFB;
                    break;

                // S2 differs from S1 only by also writing the same byte into the node address
                // slot.
                case AvailableCommands.S2:
                    frame[DPCOM_PARAMTYPE] = 0xFB;
                    frame[DPCOM_NODEADDR] = 0xFB;
                    break;

                // S3 and S4 use identical bytes 0 to 3 and differ only in the node address, 0
                // versus 1; S5 keeps S4's node address but puts 0, 1 and 2 in the MAC slots.
                case AvailableCommands.S3:
                    frame[DPCOM_PARAMTYPE] = 0xFC;
                    frame[DPCOM_MACADDR_A] = 0xC8;  // 200
                    frame[DPCOM_MACADDR_B] = 0xC9;  // 201
                    frame[DPCOM_MACADDR_C] = 0xCA;  // 202
                    frame[DPCOM_NODEADDR] = 0x00;
                    break;

                case AvailableCommands.S4:
                    frame[DPCOM_PARAMTYPE] = 0xFC;
                    frame[DPCOM_MACADDR_A] = 0xC8;  // 200
                    frame[DPCOM_MACADDR_B] = 0xC9;  // 201
                    frame[DPCOM_MACADDR_C] = 0xCA;  // 202
                    frame[DPCOM_NODEADDR] = 0x01;
                    break;

                case AvailableCommands.S5:
                    frame[DPCOM_PARAMTYPE] = 0xFC;
                    frame[DPCOM_MACADDR_A] = 0x00;
                    frame[DPCOM_MACADDR_B] = 0x01;
                    frame[DPCOM_MACADDR_C] = 0x02;
                    frame[DPCOM_NODEADDR] = 0x01;
                    break;

                case AvailableCommands.S6:
                    frame[DPCOM_PARAMTYPE] = 0xFD;
                    break;

                case AvailableCommands.S7:
                    frame[DPCOM_PARAMTYPE] = 0xFE;
                    break;

                case AvailableCommands.S8:
                    frame[DPCOM_PARAMTYPE] = 0xFF;
                    break;

                // R1 to R4 differ only in byte 3; R1 writes zero there, so its frame equals one
                // built with no template.
                case AvailableCommands.R1:
                    frame[DPCOM_DATA3] = 0x00;
                    break;

                case AvailableCommands.R2:
                    frame[DPCOM_DATA3] = 0x01;
                    break;

                case AvailableCommands.R3:
                    frame[DPCOM_DATA3] = 0x02;
                    break;

                case AvailableCommands.R4:
                    frame[DPCOM_DATA3] = 0xFF;
                    break;

                // W2 to W4 each put a fixed value in byte 1 and leave every other byte zero.
                case AvailableCommands.W2:
                    frame[DPCOM_DATA1] = 0x50;
                    break;

                case AvailableCommands.W3:
                    frame[DPCOM_DATA1] = 0x60;
                    break;

                case AvailableCommands.W4:
                    frame[DPCOM_DATA1] = 0x70;
                    break;

                // W5 to W8 build byte 1 from an 8-bit BitArray with bit 7 always set plus bit 5,
                // bit 6 or both, turned into a byte by the ConvertToByte extension; no other byte
                // is written.
                case AvailableCommands.W5:
                    BitArray ba5 = new BitArray(8);
                    ba5[7] = true;
                    frame[DPCOM_DATA1] = ba5.ConvertToByte();
                    break;

                case AvailableCommands.W6:
                    BitArray ba6 = new BitArray(8);
                    ba6[7] = true;
                    ba6[5] = true;
                    frame[DPCOM_DATA1] = ba6.ConvertToByte();
                    break;

                case AvailableCommands.W7:
                    BitArray ba7 = new BitArray(8);
                    ba7[7] = true;
                    ba7[6] = true;
                    frame[DPCOM_DATA1] = ba7.ConvertToByte();
                    break;

                case AvailableCommands.W8:
                    BitArray ba8 = new BitArray(8);
                    ba8[7] = true;
                    ba8[6] = true;
                    ba8[5] = true;
                    frame[DPCOM_DATA1] = ba8.ConvertToByte();
                    break;

                // W9 writes the same byte 3 value as R4, so at the default length the two frames
                // are identical.
                case AvailableCommands.W9:
                    frame[DPCOM_DATA3] = 0xFF;
                    break;

                case AvailableCommands.None:
                default:
                    break;
            }

            return frame;
        }
    }
}
