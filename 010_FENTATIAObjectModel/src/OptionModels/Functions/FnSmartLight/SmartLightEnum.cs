using System;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Configuration flags of the smart light function and the rules that say which fields of a
    /// smart light action (ActionSmartLight) a configuration uses.
    /// </summary>
    public static class SmartLightEnum
    {
        /// <summary>
        /// Configuration flags: flag Fnn is bit nn-1. The second names carry the bit value
        /// (F4Tc = 4 = F03Tc).
        /// </summary>
        [Flags]
        public enum CfgFlagEnum
        {
            None = 0,
            F01OnOff = 0x0001,
            F03Tc = 0x0004,
            F04Secondaries = 0x0008,
            F06Constant = 0x0020,
            F07Constant1 = 0x0040,
            F08Constant2 = 0x0080,
            F09RoomLight = 0x0100,
            F10EnergySave = 0x0200,
            F11Occupancy = 0x0400,
            F12OutdoorLight = 0x0800,
            F13SequenceA = 0x1000,
            F14SequenceB = 0x2000,
            F15CorridorLight = 0x4000,

            F1Relay = F01OnOff,
            F4Tc = F03Tc,
            F8Secondaries = F04Secondaries,
            F32Constant = F06Constant,
            F256HallwayLight = F09RoomLight,
            F512Ecp = F10EnergySave,
            F1024Occupancy = F11Occupancy,
            F2048OutsideLight = F12OutdoorLight,
            F4096SequenceA = F13SequenceA,
            F8192SequenceB = F14SequenceB,
            F16384StairwayLight = F15CorridorLight,
        }

        /// <summary>
        /// Basic action code of a command that switches the light on (a scene picks the preset it
        /// switches on to).
        /// </summary>
        public const int ActionBasicOn = 1;

        /// <summary>
        /// Basic action code of a command that moves level, lux and colour temperature by deltas.
        /// </summary>
        public const int ActionBasicDelta = 4;

        public static bool GetValidActionScene(CfgFlagEnum flags, int actionBasic)
        {
            return actionBasic == ActionBasicOn;
        }

        /// <summary>
        /// A level delta needs a dimmable output: an on/off only light has no level.
        /// </summary>
        public static bool GetValidActionLevel(CfgFlagEnum flags, int actionBasic)
        {
            return actionBasic == ActionBasicDelta && !flags.HasFlag(CfgFlagEnum.F01OnOff);
        }

        /// <summary>
        /// A lux delta needs one of the constant light modes.
        /// </summary>
        public static bool GetValidActionLux(CfgFlagEnum flags, int actionBasic)
        {
            return actionBasic == ActionBasicDelta
                   && (flags & (CfgFlagEnum.F06Constant | CfgFlagEnum.F07Constant1 | CfgFlagEnum.F08Constant2)) != 0;
        }

        /// <summary>
        /// A colour temperature delta needs the Tc flag.
        /// </summary>
        public static bool GetValidActionTc(CfgFlagEnum flags, int actionBasic)
        {
            return actionBasic == ActionBasicDelta && flags.HasFlag(CfgFlagEnum.F03Tc);
        }

        /// <summary>
        /// Reloading the energy-save timer goes with switching on, on a light with energy save.
        /// </summary>
        public static bool GetValidReloadEs(CfgFlagEnum flags, int actionBasic)
        {
            return actionBasic == ActionBasicOn && flags.HasFlag(CfgFlagEnum.F10EnergySave);
        }
    }
}
