/*
 * Holds a command as a raw byte frame obtained from CommandFrameFactory and gives indexed and
 * bit-level access to it; subclasses map named properties onto frame positions through GetByte and
 * SetByte. Every accessor indexes CommandFrame directly, so a position past its length throws
 * IndexOutOfRangeException, and ToString renders the whole frame as lowercase hex.
 */
using System.Collections;
using System.Text;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class CommandBase : ICommand
    {
        private const int ADDRESSBYTE = 0;
        private const int DATA2BYTE = 2;
        private const int DATA3BYTE = 3;
        private const int DATA4BYTE = 4;

        /// <summary>
        /// frameLen only sizes the array; the factory writes fixed positions up to index 4 for some
        /// commands, so those need a length of at least 5.
        /// </summary>
        public CommandBase(AvailableCommands cmd, int frameLen)
        {
            Command = cmd;
            CommandFrame = CommandFrameFactory.GetFrame(cmd, frameLen);
        }

        public CommandBase(AvailableCommands cmd) : this(cmd, 5)
        { 
        }

        /// <summary>
        /// Set by the constructors to the command the frame was built for.
        /// </summary>
        public AvailableCommands Command { get; private set; }

        /// <summary>
        /// Publicly replaceable, so assigning a new array changes the length that the accessors and
        /// ToString see.
        /// </summary>
        public byte[] CommandFrame { get; set; }

        public override string ToString()
        {
            // Two hex digits per byte: a frame of 0xFB, 0x00, 0x0A gives "fb000a".
            StringBuilder hex = new StringBuilder(CommandFrame.Length * 2);
            foreach (byte b in CommandFrame)
            {
                hex.AppendFormat("{0:x2}", b);

            }
            return hex.ToString();
        }

        public byte GetByte(int idx)
        {
            return CommandFrame[idx];
        }

        public void SetByte(int idx, byte vl)
        {
            CommandFrame[idx] = vl;
        }

        public BitArray GetBitArray(int idx)
        {
            return new BitArray(new byte[] { GetByte(idx) });
        }

        public void SetBitArray(int idx, BitArray array)
        {
            SetByte(idx, array.ConvertToByte());
        }

        

        public byte OffsetByte
        {
            get 
            {
                return GetByte(1);
            }
            set
            {                               
                SetByte(1, SetOffsetBits(value));
            }
        }

        /// <summary>
        /// Copies only bits 0 to 4 of offset into the current byte 1, because a one-byte BitArray
        /// has length 8 and the loop runs while i &lt; 5; bits 5 to 7 of byte 1 are kept and bits 5
        /// to 7 of the argument are dropped.
        /// </summary>
        protected byte SetOffsetBits(byte offset)
        {
            BitArray oldOffset = new BitArray(new byte[] { GetByte(1) });
            BitArray newOffset = new BitArray(new byte[] { offset });
            for (int i = 0; i < oldOffset.Length - 3; i++)
            {
                oldOffset[i] = newOffset[i];
            }

            return oldOffset.ConvertToByte();
        }

        /// <summary>
        /// Index 0 is also where CommandFrameFactory writes the parameter type of the S commands,
        /// so setting this overwrites it.
        /// </summary>
        public byte ModuleAddress
        {
            get 
            {
                return GetByte(ADDRESSBYTE);
            }
            set
            {
                SetByte(ADDRESSBYTE, value);
            }
        }

        public byte Data2
        {
            get {
                return GetByte(DATA2BYTE);
            }
            set {
                SetByte(DATA2BYTE, value);
            }
        }

        public byte Data3
        {
            get {
                return GetByte(DATA3BYTE);
            }
            set {
                SetByte(DATA3BYTE, value);
            }
        }

        public byte Data4
        {
            get {
                return GetByte(DATA4BYTE);
            }
            set {
                SetByte(DATA4BYTE, value);
            }
        }
    }
}
