namespace FENTATIA.Model.GatewayModbus
{
    /// <summary>
    /// Enumerations of the Modbus gateway map. The map builders of several generations name the
    /// same value differently; those names stand here as aliases of one value.
    /// </summary>
    public static class RegEnum
    {
        /// <summary>
        /// How a register is reached: 0 is an input register (read, function 4), 1 a holding
        /// register (read/write, function 3).
        /// </summary>
        public enum Fun
        {
            REG_READ = 0,
            READ = REG_READ,
            Read = REG_READ,
            R = REG_READ,
            ro = REG_READ,
            ReadOnly = REG_READ,
            RDO = REG_READ,
            IN = REG_READ,
            INPUT = REG_READ,
            Input = REG_READ,
            InputRegister = REG_READ,

            REG_WRITE = 1,
            Write = REG_WRITE,
            RW = REG_WRITE,
            rw = REG_WRITE,
            ReadWrite = REG_WRITE,
            RWPRO = REG_WRITE,
            OUT = REG_WRITE,
            Holding = REG_WRITE,
            HoldingRegisterWriteSingle = REG_WRITE
        }

        /// <summary>
        /// Data type of a register value (stored as an int in the user data of a register).
        /// </summary>
        public enum DType
        {
            Uint16 = 0,
            UInt16 = Uint16,
            UINT = Uint16,
            UInt = Uint16,
            UInteger = Uint16,
            U16 = Uint16,
            Word = Uint16,
            Int16 = 1,
            i16 = Int16,
            Uint32 = 2,
            UInt32 = Uint32,
            UINT32 = Uint32,
            FINE_INFO_U32 = Uint32,
            Int32 = 3,
            U64 = 4,
            Uint64 = U64,
            UInt64 = U64,
            Double = 5,
            LReal = 6,
            Binary64_BE = 7,
            Int64 = 8,
            Float = 9,
            BOOL = 10,
            Byte = 11,
            FINE_INFO_U8 = Byte,
            i8 = 12,
            Custom = 13
        }

        /// <summary>
        /// Kind of node a provider or group stands for in the gateway tree.
        /// </summary>
        public enum NodeType
        {
            Module = 0,
            MODULE = Module,
            Function = 1,
            FUNCTION = Function,
            Functions = Function,
            Fx = Function,
            FxSiren = 2,
            SIGGROUP = 3,
            OPTION = 4,
            ITEM = 5,
            Ut = 6,
            RegisterOnly = 7,

            // Names the Modbus gateway panel gives the rows of its tree: providers (modules, and
            // functions as drivers), group rows and register rows.
            Provider = Module,
            Root = Module,
            First = Module,
            Fik = Function,
            Driver = Function,
            Node = 8,
            Obj = 9,
            Object = Obj,
            Property = Obj,
            Setting = Obj
        }

        /// <summary>
        /// Flags of where a register is published; a provider holds the OR of its registers.
        /// </summary>
        [System.Flags]
        public enum PublishMode
        {
            UnPublish = 0,
            NotPublished = UnPublish,
            GwModbus = 1,
            Publish = GwModbus,
            // Also read by the generated DCT drivers A, B and C (the Modbus gateway panel's columns).
            DriverA = 2,
            DriverB = 4,
            DriverC = 8
        }

        /// <summary>
        /// How a provider's registers get their addresses (the values the map mode editor offers):
        /// automatically, from a manual start address, all by hand, as a virtual slave of its own,
        /// or not at all.
        /// </summary>
        public enum MapMode
        {
            Auto = 0,
            Manual = 1,
            Virtual = 2,
            Unmapped = 3,
            FullManual = 4,

            // Names the address editors of the Modbus gateway panel give them.
            Automatic = Auto,
            VirtualReal = Virtual,
            VirtualUseReal = FullManual
        }

        /// <summary>
        /// The map mode of a provider (stored as an int) under the names the Modbus gateway panel
        /// gives it: Fixed maps each register by hand, SlaveAddress gives the provider its own
        /// (virtual) slave address, NotUsed leaves it unmapped.
        /// </summary>
        public enum AddressMode
        {
            Auto = MapMode.Auto,
            Man = MapMode.Manual,
            SlaveAddress = MapMode.Virtual,
            NotUsed = MapMode.Unmapped,
            Fixed = MapMode.FullManual
        }
    }
}
