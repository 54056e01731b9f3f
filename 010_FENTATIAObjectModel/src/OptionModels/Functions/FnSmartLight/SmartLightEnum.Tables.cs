/*
 * Declares the numeric codes of the smart light as enums and, for most of them, a method that
 * builds a table from member name to localization key. Map joins the two: it walks the values of
 * an enum, keeps each value whose member name is a key in the table, and returns the numeric value
 * paired with its localization key. The tables are keyed with nameof on the Keys members, so an
 * enum member and its key member must have the same name for that value to appear. State enums
 * start at 1, flag enums use single bits, and the command and mode enums put toggle at 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// State tables of the smart light (value -> label) read by the gateways' notes, the web
    /// interface and the UI. The numbering is the one this file gives: the first commit names the
    /// values but holds no table.
    /// </summary>
    public static partial class SmartLightEnum
    {
        /// <summary>
        /// Numbering starts at 1, so a state of 0 has no member and gets no label from Map.
        /// </summary>
        public enum StateEnum
        {
            S01Off = 1,
            S02On = 2,
            S03ForcedOn = 3,
            S04ForcedOff = 4,
            S05ForcedValue = 5,
            S06Disabled = 6,
        }

        /// <summary>
        /// Single-bit flags let one status word hold several at once; for example, 0x21 is On plus
        /// ForceOn. None is 0 and has no label, so Map leaves it out.
        /// </summary>
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            On = 0x1,
            Dimmer = 0x2,
            Constant = 0x4,
            Tc = 0x8,
            TcManual = 0x10,
            ForceOn = 0x20,
            ForceOff = 0x40,
            ForceValue = 0x80,
            DisableTimer = 0x100,
            TimerOutputRefresh = 0x200,
            StressLight = 0x400,
            Calibrating = 0x800,
        }

        /// <summary>
        /// Most features take two neighbouring bits, one named for the feature and one with Dis
        /// after it, such as RoomLight 0x200 and RoomLightDis 0x400. The calendar has only its Dis
        /// bit, so the pairs after it start on odd bit positions. All seventeen bits together make
        /// 0x1FFFF, one bit more than a 16-bit value holds.
        /// </summary>
        [Flags]
        public enum FlagDisEnum
        {
            None = 0,
            TimerEs = 0x1,
            TimerEsDis = 0x2,
            DigAutomation = 0x4,
            DigAutomationDis = 0x8,
            CalendarDis = 0x10,
            RoomOccupancy = 0x20,
            RoomOccupancyDis = 0x40,
            OutdoorLight = 0x80,
            OutdoorLightDis = 0x100,
            RoomLight = 0x200,
            RoomLightDis = 0x400,
            CorridorLight = 0x800,
            CorridorLightDis = 0x1000,
            SeqA = 0x2000,
            SeqADis = 0x4000,
            SeqB = 0x8000,
            SeqBDis = 0x10000,
        }

        /// <summary>
        /// After the four plain codes, the forces follow value = 5 + 3 × force + step, where force
        /// is 0 for on, 1 for off and 2 for a value, and step is 0 for activate, 1 for release and
        /// 2 for toggle. For example, A12ForceValOff is 5 + 3 × 2 + 1 = 12.
        /// </summary>
        public enum ActionBasicEnum
        {
            A01On = 1,
            A02Off = 2,
            A03Toggle = 3,
            A04Delta = 4,
            // Each force (on, off, at a value) is activated, released and toggled, in that order
            A05ForceOnOn = 5,
            A06ForceOnOff = 6,
            A07ForceOnToggle = 7,
            A08ForceOffOn = 8,
            A09ForceOffOff = 9,
            A10ForceOffToggle = 10,
            A11ForceValOn = 11,
            A12ForceValOff = 12,
            A13ForceValToggle = 13,
        }

        /// <summary>
        /// Scenes run from 1 to 5 with no member at 0.
        /// </summary>
        public enum SceneEnum
        {
            S1 = 1,
            S2 = 2,
            S3 = 3,
            S4 = 4,
            S5 = 5,
        }

        public enum DigitalCmdEnum
        {
            D01Enable = 1,
            D02Disable = 2,
            D03Toggle = 3,
        }

        /// <summary>
        /// Shares codes 1 to 3 with DigitalCmdEnum and adds 4 for a disable with timeout.
        /// </summary>
        public enum DisableCmdEnum
        {
            D01Enable = 1,
            D02Disable = 2,
            D03Toggle = 3,
            D04DisableTimeout = 4,
        }

        /// <summary>
        /// Nine single bits from 0x1 to 0x100, which make 0x1FF when all are set. They sit at
        /// different positions from FlagDisEnum, so one enum cannot read the other's mask; for
        /// example, RoomLight is 0x20 here and 0x200 there.
        /// </summary>
        [Flags]
        public enum DisableFlagsEnum
        {
            None = 0,
            EnergySave = 0x1,
            Digital = 0x2,
            Calendar = 0x4,
            Occupancy = 0x8,
            OutdoorLight = 0x10,
            RoomLight = 0x20,
            CorridorLight = 0x40,
            SequenceA = 0x80,
            SequenceB = 0x100,
        }

        /// <summary>
        /// Each code equals the number of the scene it names, so S03SetS3 is 3.
        /// </summary>
        public enum SetCmdEnum
        {
            S01SetS1 = 1,
            S02SetS2 = 2,
            S03SetS3 = 3,
            S04SetS4 = 4,
            S05SetS5 = 5,
        }

        public enum ModeCtrlEnum
        {
            M01Dimmer = 1,
            M02Constant = 2,
            M03Toggle = 3,
        }

        public enum ModeTcEnum
        {
            M01Auto = 1,
            M02Manual = 2,
            M03Toggle = 3,
        }

        /// <summary>
        /// Starts at 0, and Off has a label, so unlike the None members of the flag enums it stays
        /// in the Map table.
        /// </summary>
        public enum AdjModeEnum
        {
            Off = 0,
            StartToOn = 1,
            OnToEnd = 2,
        }

        /// <summary>
        /// The codes pair up: value / 2 picks the target (0 main, 1 zone 1, 2 zone 2, 3 zones, 4
        /// main and zones), and value % 2 picks 0 for only-last-change or 1 for group action. For
        /// example, 7 gives 7 / 2 = 3, the zones, and 7 % 2 = 1, group action, which is
        /// TargetZonesGroupActionLastChange.
        /// </summary>
        public enum AdjTargetEnum
        {
            TargetMainOnlyLastChange = 0,
            TargetMainGroupActionLastChange = 1,
            TargetZone1OnlyLastChange = 2,
            TargetZone1GroupActionLastChange = 3,
            TargetZone2OnlyLastChange = 4,
            TargetZone2GroupActionLastChange = 5,
            TargetZonesOnlyLastChange = 6,
            TargetZonesGroupActionLastChange = 7,
            TargetMainZonesOnlyLastChange = 8,
            TargetMainZonesGroupActionLastChange = 9,
        }

        /// <summary>
        /// The state enums from here on number from 1 like StateEnum, so 0 falls outside each of
        /// them.
        /// </summary>
        public enum StateEnergySaveEnum
        {
            S01Idle = 1,
            S02Running = 2,
            S03Expired = 3,
        }

        public enum StateOccupancyEnum
        {
            S01Free = 1,
            S02Occupied = 2,
            S03DelayOff = 3,
        }

        /// <summary>
        /// The five comparison states run below, delay on, above and delay off in that order, with
        /// the sensor error last at 5.
        /// </summary>
        public enum StateCompEnum
        {
            S01Below = 1,
            S02DelayOn = 2,
            S03Above = 3,
            S04DelayOff = 4,
            S05SensorError = 5,
        }

        public enum StateCtrlLuxEnum
        {
            S01Init = 1,
            S02Controlling = 2,
            S03Fail = 3,
            S04Disabled = 4,
            S05DisabledTimeout = 5,
        }

        public enum StateTableTcEnum
        {
            S01Auto = 1,
            S02Manual = 2,
            S03ManualTimeout = 3,
        }

        public enum StateSequenceEnum
        {
            S01Stopped = 1,
            S02Running = 2,
            S03Paused = 3,
        }

        public enum FunctionEnum
        {
            NoFunction = 0,
            OnOff = 1,
            Dimmer = 2,
        }

        /// <summary>
        /// Label map of an enum: each value with the key of its name.
        /// </summary>
        private static IDictionary<int, string> Map<T>(IDictionary<string, string> labels) where T : struct, Enum
        {
            // Enum.GetValues lists every declared member, and v.ToString() gives its name; only
            // names found in labels survive, and each survivor becomes its int value mapped to its
            // label. For example, Map<StateEnum>(LabelsState()) maps 1 to Keys.State.S01Off
            // through 6 to Keys.State.S06Disabled. Two members sharing one value would both be
            // listed, and ToDictionary would throw on the repeated key; a labels entry whose name
            // matches no member is ignored.
            return Enum.GetValues(typeof(T)).Cast<T>().Where(v => labels.ContainsKey(v.ToString()))
                .ToDictionary(v => Convert.ToInt32(v), v => labels[v.ToString()]);
        }

        /// <summary>
        /// Each Labels method is expression-bodied over new, so every call builds a fresh
        /// dictionary, and a caller that changes one does not affect later calls.
        /// </summary>
        private static IDictionary<string, string> LabelsState() => new Dictionary<string, string>
        {
            { nameof(Keys.State.S01Off), Keys.State.S01Off },
            { nameof(Keys.State.S02On), Keys.State.S02On },
            { nameof(Keys.State.S03ForcedOn), Keys.State.S03ForcedOn },
            { nameof(Keys.State.S04ForcedOff), Keys.State.S04ForcedOff },
            { nameof(Keys.State.S05ForcedValue), Keys.State.S05ForcedValue },
            { nameof(Keys.State.S06Disabled), Keys.State.S06Disabled },
        };

        /// <summary>
        /// The names must match FlagEnum members exactly; None has no entry, so Map gives twelve
        /// rows, one per bit.
        /// </summary>
        private static IDictionary<string, string> LabelsFlag() => new Dictionary<string, string>
        {
            { nameof(Keys.Flag.On), Keys.Flag.On },
            { nameof(Keys.Flag.Dimmer), Keys.Flag.Dimmer },
            { nameof(Keys.Flag.Constant), Keys.Flag.Constant },
            { nameof(Keys.Flag.Tc), Keys.Flag.Tc },
            { nameof(Keys.Flag.TcManual), Keys.Flag.TcManual },
            { nameof(Keys.Flag.ForceOn), Keys.Flag.ForceOn },
            { nameof(Keys.Flag.ForceOff), Keys.Flag.ForceOff },
            { nameof(Keys.Flag.ForceValue), Keys.Flag.ForceValue },
            { nameof(Keys.Flag.DisableTimer), Keys.Flag.DisableTimer },
            { nameof(Keys.Flag.TimerOutputRefresh), Keys.Flag.TimerOutputRefresh },
            { nameof(Keys.Flag.StressLight), Keys.Flag.StressLight },
            { nameof(Keys.Flag.Calibrating), Keys.Flag.Calibrating },
        };

        /// <summary>
        /// Seventeen entries, one for each non-zero FlagDisEnum member, so every bit up to 0x10000
        /// gets a label.
        /// </summary>
        private static IDictionary<string, string> LabelsFlagDis() => new Dictionary<string, string>
        {
            { nameof(Keys.FlagDis.TimerEs), Keys.FlagDis.TimerEs },
            { nameof(Keys.FlagDis.TimerEsDis), Keys.FlagDis.TimerEsDis },
            { nameof(Keys.FlagDis.DigAutomation), Keys.FlagDis.DigAutomation },
            { nameof(Keys.FlagDis.DigAutomationDis), Keys.FlagDis.DigAutomationDis },
            { nameof(Keys.FlagDis.CalendarDis), Keys.FlagDis.CalendarDis },
            { nameof(Keys.FlagDis.RoomOccupancy), Keys.FlagDis.RoomOccupancy },
            { nameof(Keys.FlagDis.RoomOccupancyDis), Keys.FlagDis.RoomOccupancyDis },
            { nameof(Keys.FlagDis.OutdoorLight), Keys.FlagDis.OutdoorLight },
            { nameof(Keys.FlagDis.OutdoorLightDis), Keys.FlagDis.OutdoorLightDis },
            { nameof(Keys.FlagDis.RoomLight), Keys.FlagDis.RoomLight },
            { nameof(Keys.FlagDis.RoomLightDis), Keys.FlagDis.RoomLightDis },
            { nameof(Keys.FlagDis.CorridorLight), Keys.FlagDis.CorridorLight },
            { nameof(Keys.FlagDis.CorridorLightDis), Keys.FlagDis.CorridorLightDis },
            { nameof(Keys.FlagDis.SeqA), Keys.FlagDis.SeqA },
            { nameof(Keys.FlagDis.SeqADis), Keys.FlagDis.SeqADis },
            { nameof(Keys.FlagDis.SeqB), Keys.FlagDis.SeqB },
            { nameof(Keys.FlagDis.SeqBDis), Keys.FlagDis.SeqBDis },
        };

        /// <summary>
        /// Thirteen entries for codes 1 to 13; an entry named differently from its ActionBasicEnum
        /// member would leave that code without a label rather than fail.
        /// </summary>
        private static IDictionary<string, string> LabelsActionBasic() => new Dictionary<string, string>
        {
            { nameof(Keys.ActionBasic.A01On), Keys.ActionBasic.A01On },
            { nameof(Keys.ActionBasic.A02Off), Keys.ActionBasic.A02Off },
            { nameof(Keys.ActionBasic.A03Toggle), Keys.ActionBasic.A03Toggle },
            { nameof(Keys.ActionBasic.A04Delta), Keys.ActionBasic.A04Delta },
            { nameof(Keys.ActionBasic.A05ForceOnOn), Keys.ActionBasic.A05ForceOnOn },
            { nameof(Keys.ActionBasic.A06ForceOnOff), Keys.ActionBasic.A06ForceOnOff },
            { nameof(Keys.ActionBasic.A07ForceOnToggle), Keys.ActionBasic.A07ForceOnToggle },
            { nameof(Keys.ActionBasic.A08ForceOffOn), Keys.ActionBasic.A08ForceOffOn },
            { nameof(Keys.ActionBasic.A09ForceOffOff), Keys.ActionBasic.A09ForceOffOff },
            { nameof(Keys.ActionBasic.A10ForceOffToggle), Keys.ActionBasic.A10ForceOffToggle },
            { nameof(Keys.ActionBasic.A11ForceValOn), Keys.ActionBasic.A11ForceValOn },
            { nameof(Keys.ActionBasic.A12ForceValOff), Keys.ActionBasic.A12ForceValOff },
            { nameof(Keys.ActionBasic.A13ForceValToggle), Keys.ActionBasic.A13ForceValToggle },
        };

        /// <summary>
        /// Labels scenes S1 to S5, the values 1 to 5 of SceneEnum.
        /// </summary>
        private static IDictionary<string, string> LabelsScene() => new Dictionary<string, string>
        {
            { nameof(Keys.Scene.S1), Keys.Scene.S1 },
            { nameof(Keys.Scene.S2), Keys.Scene.S2 },
            { nameof(Keys.Scene.S3), Keys.Scene.S3 },
            { nameof(Keys.Scene.S4), Keys.Scene.S4 },
            { nameof(Keys.Scene.S5), Keys.Scene.S5 },
        };

        private static IDictionary<string, string> LabelsDigitalCmd() => new Dictionary<string, string>
        {
            { nameof(Keys.DigitalCmd.D01Enable), Keys.DigitalCmd.D01Enable },
            { nameof(Keys.DigitalCmd.D02Disable), Keys.DigitalCmd.D02Disable },
            { nameof(Keys.DigitalCmd.D03Toggle), Keys.DigitalCmd.D03Toggle },
        };

        /// <summary>
        /// Four entries, including D04DisableTimeout, which DigitalCmdEnum does not have.
        /// </summary>
        private static IDictionary<string, string> LabelsDisableCmd() => new Dictionary<string, string>
        {
            { nameof(Keys.DisableCmd.D01Enable), Keys.DisableCmd.D01Enable },
            { nameof(Keys.DisableCmd.D02Disable), Keys.DisableCmd.D02Disable },
            { nameof(Keys.DisableCmd.D03Toggle), Keys.DisableCmd.D03Toggle },
            { nameof(Keys.DisableCmd.D04DisableTimeout), Keys.DisableCmd.D04DisableTimeout },
        };

        /// <summary>
        /// Nine entries for the nine bits of DisableFlagsEnum, with None left out as in the other
        /// flag tables.
        /// </summary>
        private static IDictionary<string, string> LabelsDisableFlags() => new Dictionary<string, string>
        {
            { nameof(Keys.DisableFlags.EnergySave), Keys.DisableFlags.EnergySave },
            { nameof(Keys.DisableFlags.Digital), Keys.DisableFlags.Digital },
            { nameof(Keys.DisableFlags.Calendar), Keys.DisableFlags.Calendar },
            { nameof(Keys.DisableFlags.Occupancy), Keys.DisableFlags.Occupancy },
            { nameof(Keys.DisableFlags.OutdoorLight), Keys.DisableFlags.OutdoorLight },
            { nameof(Keys.DisableFlags.RoomLight), Keys.DisableFlags.RoomLight },
            { nameof(Keys.DisableFlags.CorridorLight), Keys.DisableFlags.CorridorLight },
            { nameof(Keys.DisableFlags.SequenceA), Keys.DisableFlags.SequenceA },
            { nameof(Keys.DisableFlags.SequenceB), Keys.DisableFlags.SequenceB },
        };

        private static IDictionary<string, string> LabelsSetCmd() => new Dictionary<string, string>
        {
            { nameof(Keys.SetCmd.S01SetS1), Keys.SetCmd.S01SetS1 },
            { nameof(Keys.SetCmd.S02SetS2), Keys.SetCmd.S02SetS2 },
            { nameof(Keys.SetCmd.S03SetS3), Keys.SetCmd.S03SetS3 },
            { nameof(Keys.SetCmd.S04SetS4), Keys.SetCmd.S04SetS4 },
            { nameof(Keys.SetCmd.S05SetS5), Keys.SetCmd.S05SetS5 },
        };

        private static IDictionary<string, string> LabelsModeCtrl() => new Dictionary<string, string>
        {
            { nameof(Keys.ModeCtrl.M01Dimmer), Keys.ModeCtrl.M01Dimmer },
            { nameof(Keys.ModeCtrl.M02Constant), Keys.ModeCtrl.M02Constant },
            { nameof(Keys.ModeCtrl.M03Toggle), Keys.ModeCtrl.M03Toggle },
        };

        private static IDictionary<string, string> LabelsModeTc() => new Dictionary<string, string>
        {
            { nameof(Keys.ModeTc.M01Auto), Keys.ModeTc.M01Auto },
            { nameof(Keys.ModeTc.M02Manual), Keys.ModeTc.M02Manual },
            { nameof(Keys.ModeTc.M03Toggle), Keys.ModeTc.M03Toggle },
        };

        /// <summary>
        /// Includes Off, so the AdjModeEnum table keeps its value 0.
        /// </summary>
        private static IDictionary<string, string> LabelsAdjMode() => new Dictionary<string, string>
        {
            { nameof(Keys.AdjMode.Off), Keys.AdjMode.Off },
            { nameof(Keys.AdjMode.StartToOn), Keys.AdjMode.StartToOn },
            { nameof(Keys.AdjMode.OnToEnd), Keys.AdjMode.OnToEnd },
        };

        /// <summary>
        /// Ten entries, which give the values 0 to 9 once passed through Map.
        /// </summary>
        private static IDictionary<string, string> LabelsAdjTarget() => new Dictionary<string, string>
        {
            { nameof(Keys.AdjTarget.TargetMainOnlyLastChange), Keys.AdjTarget.TargetMainOnlyLastChange },
            { nameof(Keys.AdjTarget.TargetMainGroupActionLastChange), Keys.AdjTarget.TargetMainGroupActionLastChange },
            { nameof(Keys.AdjTarget.TargetZone1OnlyLastChange), Keys.AdjTarget.TargetZone1OnlyLastChange },
            { nameof(Keys.AdjTarget.TargetZone1GroupActionLastChange), Keys.AdjTarget.TargetZone1GroupActionLastChange },
            { nameof(Keys.AdjTarget.TargetZone2OnlyLastChange), Keys.AdjTarget.TargetZone2OnlyLastChange },
            { nameof(Keys.AdjTarget.TargetZone2GroupActionLastChange), Keys.AdjTarget.TargetZone2GroupActionLastChange },
            { nameof(Keys.AdjTarget.TargetZonesOnlyLastChange), Keys.AdjTarget.TargetZonesOnlyLastChange },
            { nameof(Keys.AdjTarget.TargetZonesGroupActionLastChange), Keys.AdjTarget.TargetZonesGroupActionLastChange },
            { nameof(Keys.AdjTarget.TargetMainZonesOnlyLastChange), Keys.AdjTarget.TargetMainZonesOnlyLastChange },
            { nameof(Keys.AdjTarget.TargetMainZonesGroupActionLastChange), Keys.AdjTarget.TargetMainZonesGroupActionLastChange },
        };

        private static IDictionary<string, string> LabelsStateEnergySave() => new Dictionary<string, string>
        {
            { nameof(Keys.StateEnergySave.S01Idle), Keys.StateEnergySave.S01Idle },
            { nameof(Keys.StateEnergySave.S02Running), Keys.StateEnergySave.S02Running },
            { nameof(Keys.StateEnergySave.S03Expired), Keys.StateEnergySave.S03Expired },
        };

        private static IDictionary<string, string> LabelsStateOccupancy() => new Dictionary<string, string>
        {
            { nameof(Keys.StateOccupancy.S01Free), Keys.StateOccupancy.S01Free },
            { nameof(Keys.StateOccupancy.S02Occupied), Keys.StateOccupancy.S02Occupied },
            { nameof(Keys.StateOccupancy.S03DelayOff), Keys.StateOccupancy.S03DelayOff },
        };

        /// <summary>
        /// Five entries, matching StateCompEnum codes 1 to 5.
        /// </summary>
        private static IDictionary<string, string> LabelsStateComp() => new Dictionary<string, string>
        {
            { nameof(Keys.StateComp.S01Below), Keys.StateComp.S01Below },
            { nameof(Keys.StateComp.S02DelayOn), Keys.StateComp.S02DelayOn },
            { nameof(Keys.StateComp.S03Above), Keys.StateComp.S03Above },
            { nameof(Keys.StateComp.S04DelayOff), Keys.StateComp.S04DelayOff },
            { nameof(Keys.StateComp.S05SensorError), Keys.StateComp.S05SensorError },
        };

        /// <summary>
        /// Five entries for StateCtrlLuxEnum, including the two disabled states 4 and 5.
        /// </summary>
        private static IDictionary<string, string> LabelsStateCtrlLux() => new Dictionary<string, string>
        {
            { nameof(Keys.StateCtrlLux.S01Init), Keys.StateCtrlLux.S01Init },
            { nameof(Keys.StateCtrlLux.S02Controlling), Keys.StateCtrlLux.S02Controlling },
            { nameof(Keys.StateCtrlLux.S03Fail), Keys.StateCtrlLux.S03Fail },
            { nameof(Keys.StateCtrlLux.S04Disabled), Keys.StateCtrlLux.S04Disabled },
            { nameof(Keys.StateCtrlLux.S05DisabledTimeout), Keys.StateCtrlLux.S05DisabledTimeout },
        };

        private static IDictionary<string, string> LabelsStateTableTc() => new Dictionary<string, string>
        {
            { nameof(Keys.StateTableTc.S01Auto), Keys.StateTableTc.S01Auto },
            { nameof(Keys.StateTableTc.S02Manual), Keys.StateTableTc.S02Manual },
            { nameof(Keys.StateTableTc.S03ManualTimeout), Keys.StateTableTc.S03ManualTimeout },
        };

        /// <summary>
        /// Three entries for codes 1 to 3 of StateSequenceEnum.
        /// </summary>
        private static IDictionary<string, string> LabelsStateSequence() => new Dictionary<string, string>
        {
            { nameof(Keys.StateSequence.S01Stopped), Keys.StateSequence.S01Stopped },
            { nameof(Keys.StateSequence.S02Running), Keys.StateSequence.S02Running },
            { nameof(Keys.StateSequence.S03Paused), Keys.StateSequence.S03Paused },
        };

    }
}
