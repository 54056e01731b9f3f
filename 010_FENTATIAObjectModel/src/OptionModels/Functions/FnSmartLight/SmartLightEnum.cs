using System;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Configuration flags of the smart light function and the rules that say which fields of a
    /// smart light action (ActionSmartLight) a configuration uses.
    /// </summary>
    public static partial class SmartLightEnum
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

            // Names of the other generations: FlagNN is bit NN, BitXx the bit of feature Xx, the
            // CFG_FUNCTIONS_ names are the controller's. F02 (level from a local constant) and F16
            // (no diagnostic signal) are the bits the v2 function reads beside the named ones.
            F02LevelConstant = 0x0002,
            F16NoDiagnostic = 0x8000,
            OnOff = F01OnOff, OnOffOnly = F01OnOff, IsDigitalOut = F01OnOff,
            Tc = F03Tc, Color = F03Tc, BitTc = F03Tc,
            BitSoDs = F04Secondaries,
            Lux = F06Constant, CtrlLux = F06Constant, BitLx = F06Constant, DayLightControl = F06Constant,
            Flag06 = F07Constant1, SlaveOne = F07Constant1, Intensity2Zone = F07Constant1, Zone1Activation = F07Constant1,
            Flag07 = F08Constant2, SlaveTwo = F08Constant2, Intensity3Zone = F08Constant2, Zone2Activation = F08Constant2,
            Flag08 = F09RoomLight, RoomLight = F09RoomLight, BitRl = F09RoomLight, RoomLightControlEnabled = F09RoomLight,
            Flag09 = F10EnergySave, EnergySave = F10EnergySave, BitEs = F10EnergySave, TimerEs = F10EnergySave,
            Flag10 = F11Occupancy, RoomOccupancy = F11Occupancy, BitRo = F11Occupancy, OccupancyControl = F11Occupancy,
            Flag11 = F12OutdoorLight, OutdoorLight = F12OutdoorLight, BitOl = F12OutdoorLight, OutdLightControlEnabled = F12OutdoorLight, SensorOutdoorLight = F12OutdoorLight,
            Flag12 = F13SequenceA, SequenceA = F13SequenceA, BitCtrlSeqA = F13SequenceA, SequenceAEnabled = F13SequenceA,
            Flag13 = F14SequenceB, SequenceB = F14SequenceB, BitCtrlSeqB = F14SequenceB, SequenceBEnabled = F14SequenceB,
            Flag14 = F15CorridorLight, CorridorLight = F15CorridorLight, BitCl = F15CorridorLight, CorridorControlEnabled = F15CorridorLight,
            CFG_FUNCTIONS_LOCAL_LEVEL_CONSTANT = F02LevelConstant,
            CFG_FUNCTIONS_LOCAL_TC_CONSTANT = F03Tc,
            CFG_FUNCTIONS_LOCAL_LEVEL_CTRL_LUX = F06Constant,
            CFG_FUNCTIONS_ROOM_LIGHT_AUTO = F11Occupancy,
            CFG_FUNCTIONS_DIAG = F16NoDiagnostic,

            // Bits beyond the controller's first word: the glass dimmer master (phase 2), the
            // power supply relays, the two colour temperature sources besides the external table
            // (local table, one constant value) and the manual assignment of the bus channels.
            // The values are chosen: no file gives them.
            F05MasterGlass = 0x0010,
            F17PowerSupply = 0x10000,
            F18TcLocalTable = 0x20000,
            F19TcConstant = 0x40000,
            F20Manual = 0x80000,

            // Names of the UI and the compile code. Each is the bit its readers test against the
            // same signal, link group or page as another name (inferred from those uses).
            Dimmer = F02LevelConstant, CfgIsDimmer = F02LevelConstant, IsDimmerOut = F02LevelConstant, OutputBalance = F02LevelConstant,
            DaliT8 = F03Tc, BlocksColorTempOption = F03Tc, WebMode = F03Tc,
            Control = F06Constant, BlocksRoomLight = F06Constant, ModeNightConstantlySoft = F06Constant,
            ZonesBalance = F07Constant1,
            SelectZone2First = F08Constant2,
            ToleranceRoomLight = F09RoomLight,
            ModeOccupancyActive = F11Occupancy,
            ModeExInconstantMauve = F12OutdoorLight,
            NightCorridorTemporary = F15CorridorLight,
            DiagnosticEnabled = F16NoDiagnostic,
            MasterGlass = F05MasterGlass, GlassDimmerPhase2 = F05MasterGlass,
            PowerSupplyCtrlEnabled = F17PowerSupply,
            CtrlA = F18TcLocalTable, WebModeWebMaster = F18TcLocalTable,
            CtrlTUnique = F19TcConstant, WebModeWebMasterHdAccess = F19TcConstant,
            ST_LIGHT_MANUAL = F20Manual,
            // The compile step leaves the bus channels of such a light as they are.
            NotManaged = F20Manual,
            // The main panel's detail names: the room light sensor, the colour temperature from the
            // local table or one preset value, and the lux control's second and third level.
            SensorRoomLight = F09RoomLight,
            TcTable = F18TcLocalTable,
            TcPreset = F19TcConstant,
            CtrlLuxTwoSteps = F07Constant1,
            CtrlLuxHysteresis = F08Constant2,
            // A light whose level moves by a transition: the action panel offers no adjustment
            // for it (a bit of its own, beyond the named ones; chosen).
            Transition = 0x100000,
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
