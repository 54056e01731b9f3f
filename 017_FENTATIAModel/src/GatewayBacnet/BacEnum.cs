namespace FENTATIA.Model.GatewayBacnet
{
    /// <summary>
    /// Enumerations of the BACnet gateway map. The map builders of several generations name the
    /// same object type differently; those names stand here as aliases of one value.
    /// </summary>
    public static class BacEnum
    {
        /// <summary>
        /// BACnet object a register is published as (values as the standard numbers the types);
        /// the variants above 100 are kinds of the gateway's own that publish as the base type.
        /// </summary>
        public enum Obj
        {
            ANALOG_INPUT = 0,
            AnalogInput = ANALOG_INPUT,
            analogInput = ANALOG_INPUT,
            Ai = ANALOG_INPUT,
            ANALOG_OUTPUT = 1,
            AnalogOutput = ANALOG_OUTPUT,
            Ao = ANALOG_OUTPUT,
            ANALOG_VALUE = 2,
            AnalogValue = ANALOG_VALUE,
            analogValue = ANALOG_VALUE,
            BINARY_INPUT = 3,
            BinaryInput = BINARY_INPUT,
            Bi = BINARY_INPUT,
            BINARY_OUTPUT = 4,
            BinaryOutput = BINARY_OUTPUT,
            binaryOutput = BINARY_OUTPUT,
            Bo = BINARY_OUTPUT,
            BINARY_VALUE = 5,
            BinaryValue = BINARY_VALUE,
            MULTI_STATE_INPUT = 13,
            MultiStateInput = MULTI_STATE_INPUT,
            MultistateInput = MULTI_STATE_INPUT,
            multiStateInput = MULTI_STATE_INPUT,
            MultiStateIn = MULTI_STATE_INPUT,
            Mi = MULTI_STATE_INPUT,
            Msi = MULTI_STATE_INPUT,
            MULTI_STATE_OUTPUT = 14,
            MultiStateOutput = MULTI_STATE_OUTPUT,
            MultiStateOut = MULTI_STATE_OUTPUT,
            MULTI_STATE_VALUE = 19,
            MultiStateValue = MULTI_STATE_VALUE,
            multiStateValue = MULTI_STATE_VALUE,
            BITSTRING_VALUE = 39,
            BitString = BITSTRING_VALUE,
            BitMask = BITSTRING_VALUE,
            LargeAnalogValue = 46,

            AnalogInputSeconds = 100,
            AnalogValueSeconds,
            AnalogValueInt,
            AoiInput,
            AoiOutput,
            AovMem,
            BinaryValue8,
            BinaryValue32,
            BitStringInput,
            BosInput,
            BosOutput,
            BosMem,
            MsiInput,
            MsiOutput,
            MultiStateFxFlag,
            // A point whose type the user chooses (the BACnet gateway's rows); published as an
            // analog value when overwritten.
            UserType,

            // Names the smart light map gives the value objects by their data.
            Value = ANALOG_VALUE,
            Float = ANALOG_VALUE,
            Int = AnalogValueInt,
            Enumerated = MULTI_STATE_VALUE,

            // Names the BACnet gateway panel gives them.
            AI = ANALOG_INPUT,
            Input = ANALOG_INPUT,
            AV = ANALOG_VALUE,
            Command = ANALOG_VALUE,
            BI = BINARY_INPUT,
            MI = MULTI_STATE_INPUT,
            BitStringValue = BITSTRING_VALUE,
            USERTYPE = UserType
        }

        /// <summary>
        /// Kind of node a provider or group stands for in the gateway tree.
        /// </summary>
        public enum NodeType
        {
            Module = 0,
            FullMod,
            Function,
            FxFunction = Function,
            FuncAlarm,
            Group,
            Giu,
            Node,
            OptMulti,
            // A data point row of the gateway tree (no provider or group has it).
            Register,

            // Names the BACnet gateway panel gives them.
            MODULE = Module,
            FUNCTION = Function,
            GROUP = Group,
            SUBGROUP = Giu,
            REGISTER = Register
        }

        /// <summary>
        /// The BACnet designator of the standard type an object is published as, e.g. "AV" for an
        /// analog value or for the gateway's AovMem; "USER" for a point whose type the user chooses.
        /// </summary>
        public static string GetObjectTypeString(Obj obj)
        {
            switch (GatewayBacnet.GetBaseObject(obj))
            {
                case Obj.ANALOG_INPUT: return "AI";
                case Obj.ANALOG_OUTPUT: return "AO";
                case Obj.ANALOG_VALUE: return "AV";
                case Obj.BINARY_INPUT: return "BI";
                case Obj.BINARY_OUTPUT: return "BO";
                case Obj.BINARY_VALUE: return "BV";
                case Obj.MULTI_STATE_INPUT: return "MI";
                case Obj.MULTI_STATE_OUTPUT: return "MO";
                case Obj.MULTI_STATE_VALUE: return "MV";
                case Obj.BITSTRING_VALUE: return "BSV";
                case Obj.LargeAnalogValue: return "LAV";
                default: return "USER";
            }
        }
    }
}
