// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        /// <summary>
        /// Holds only static readonly Key fields inside nested static classes. Each nested class
        /// has its own type initializer, so using one class, such as Parameters.Scene, assigns only
        /// that class's fields, not those of its siblings or its parent. Assigning a string literal
        /// to a Key field compiles only because Key has an implicit conversion from string.
        /// </summary>
        public static class SmartLight
        {
            /// <summary>
            /// Five keys with no numbered prefix; their order in the source is the only order they
            /// carry.
            /// </summary>
            public static class TcTooltip
            {
                public static readonly Key Available = "Available";
                public static readonly Key Warmest = "Warmest";
                public static readonly Key Coldest = "Coldest";
                public static readonly Key Selected = "Selected";
                public static readonly Key Warning = "Warning";
            }

            public static class Module
            {
                /// <summary>
                /// Two limit pairs listed max first, DaliMax/DaliMin and TcMax/TcMin. The AdjRate
                /// and AdjTime keys are listed ahead of them.
                /// </summary>
                public static class Dali
                {
                    public static readonly Key AdjRate = "AdjRate";
                    public static readonly Key AdjTime = "AdjTime";
                    public static readonly Key DaliMax = "DaliMax";
                    public static readonly Key DaliMin = "DaliMin";
                    public static readonly Key TcMax = "TcMax";
                    public static readonly Key TcMin = "TcMin";
                }

                /// <summary>
                /// Dimmer's own fields sit between its nested classes. Their position does not
                /// affect initialization, because LoadWidup, FailState, LoadMode and LoadType each
                /// have their own type initializer.
                /// </summary>
                public static class Dimmer
                {
                    /// <summary>
                    /// Repeats the six load names of LoadType (Rlc and Led1 to Led5) without its
                    /// Title, then adds nine range keys, giving 6 + 9 = 15 keys. The two Rlc fields
                    /// have the same text but are separate objects in separate classes.
                    /// </summary>
                    public static class LoadWidup
                    {
                        public static readonly Key Rlc = "Rlc";
                        public static readonly Key Led1 = "Led1";
                        public static readonly Key Led2 = "Led2";
                        public static readonly Key Led3 = "Led3";
                        public static readonly Key Led4 = "Led4";
                        public static readonly Key Led5 = "Led5";
                        /// <summary>
                        /// Range numbering starts at 0, while the Led keys start at 1, so Range8 is
                        /// the ninth range key.
                        /// </summary>
                        public static readonly Key Range0 = "Range0";
                        public static readonly Key Range1 = "Range1";
                        public static readonly Key Range2 = "Range2";
                        public static readonly Key Range3 = "Range3";
                        public static readonly Key Range4 = "Range4";
                        public static readonly Key Range5 = "Range5";
                        public static readonly Key Range6 = "Range6";
                        public static readonly Key Range7 = "Range7";
                        public static readonly Key Range8 = "Range8";
                    }

                    public static readonly Key LevelMax = "LevelMax";
                    public static readonly Key LevelMin = "LevelMin";
                    /// <summary>
                    /// ProtectionHw and ProtectionSw share a stem and differ only in their suffix;
                    /// neither is numbered.
                    /// </summary>
                    public static readonly Key ProtectionHw = "ProtectionHw";
                    public static readonly Key ProtectionSw = "ProtectionSw";
                    public static readonly Key RampTime = "RampTime";
                    public static readonly Key SoftStart = "SoftStart";
                    public static readonly Key SoftStop = "SoftStop";

                    /// <summary>
                    /// A group Title plus one Timeout key. The text "Title" appears in many classes
                    /// of this file, so that string alone never shows which group's title is meant.
                    /// </summary>
                    public static class FailState
                    {
                        public static readonly Key Timeout = "Timeout";
                        public static readonly Key Title = "Title";
                    }

                    /// <summary>
                    /// Three choices, Auto first, then Trailing and Leading, followed by the group
                    /// Title.
                    /// </summary>
                    public static class LoadMode
                    {
                        public static readonly Key Auto = "Auto";
                        public static readonly Key Trailing = "Trailing";
                        public static readonly Key Leading = "Leading";
                        public static readonly Key Title = "Title";
                    }

                    /// <summary>
                    /// Rlc plus Led1 to Led5 make six choices, followed by Title. LoadWidup lists
                    /// the same six names in its own fields, so a name added here does not appear
                    /// there by itself.
                    /// </summary>
                    public static class LoadType
                    {
                        public static readonly Key Rlc = "Rlc";
                        public static readonly Key Led1 = "Led1";
                        public static readonly Key Led2 = "Led2";
                        public static readonly Key Led3 = "Led3";
                        public static readonly Key Led4 = "Led4";
                        public static readonly Key Led5 = "Led5";
                        public static readonly Key Title = "Title";
                    }
                }
            }

            /// <summary>
            /// One nested class per parameter section, plus three keys directly under Parameters.
            /// Most sections contain a Title key, but Sequence has TitleA and TitleB instead.
            /// </summary>
            public static class Parameters
            {
                public static readonly Key ModuleInfo = "ModuleInfo";
                public static readonly Key TimerRefresh = "TimerRefresh";
                /// <summary>
                /// The text TimerDisable appears here and again in TableTc below, as two separate
                /// fields.
                /// </summary>
                public static readonly Key TimerDisable = "TimerDisable";

                /// <summary>
                /// Six keys. Here Title comes first, while most other sections list it last.
                /// </summary>
                public static class Action
                {
                    public static readonly Key Title = "Title";
                    public static readonly Key Level = "Level";
                    public static readonly Key Colour = "Colour";
                    public static readonly Key Option = "Option";
                    public static readonly Key Enable = "Enable";
                    public static readonly Key ActionType = "ActionType";
                }

                /// <summary>
                /// Title plus thirteen action kinds that all start with Action. Six belong to the
                /// Basic group (Cmd, Scene, Level, Lux, Tc, ReloadEs), and the other seven share
                /// stems with classes further down, such as DisableCmd, DisableFlags and SetCmd.
                /// </summary>
                public static class ActionSimple
                {
                    public static readonly Key Title = "Title";
                    public static readonly Key ActionBasicCmd = "ActionBasicCmd";
                    public static readonly Key ActionBasicScene = "ActionBasicScene";
                    public static readonly Key ActionBasicLevel = "ActionBasicLevel";
                    public static readonly Key ActionBasicLux = "ActionBasicLux";
                    public static readonly Key ActionBasicTc = "ActionBasicTc";
                    public static readonly Key ActionBasicReloadEs = "ActionBasicReloadEs";
                    public static readonly Key ActionDigitalAutomationCmd = "ActionDigitalAutomationCmd";
                    public static readonly Key ActionDisableCmd = "ActionDisableCmd";
                    public static readonly Key ActionDisableFlags = "ActionDisableFlags";
                    public static readonly Key ActionSetCmd = "ActionSetCmd";
                    public static readonly Key ActionSetValue = "ActionSetValue";
                    public static readonly Key ActionConstantMode = "ActionConstantMode";
                    public static readonly Key ActionTcMode = "ActionTcMode";
                }

                /// <summary>
                /// Level, Lux and Tc use the same words as the three value blocks of SetCmd;
                /// BusOnly and Name are added after them.
                /// </summary>
                public static class Scene
                {
                    public static readonly Key Title = "Title";
                    public static readonly Key Level = "Level";
                    public static readonly Key Lux = "Lux";
                    public static readonly Key Tc = "Tc";
                    public static readonly Key BusOnly = "BusOnly";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// Action1 and Action2 are numbered from 1 without zero padding, unlike the
                /// S01-style prefixes elsewhere.
                /// </summary>
                public static class EnergySave
                {
                    public static readonly Key Action1 = "Action1";
                    public static readonly Key Action2 = "Action2";
                    public static readonly Key State = "State";
                    public static readonly Key Timer = "Timer";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// Shares ActionOff, ActionOn, ReloadEs and Title with CorridorLight, and
                /// ActionOff, ActionOn, DelayOffLive, State and Title with RoomLight. Each class
                /// holds its own copy of that text, so changing one leaves the others unchanged.
                /// </summary>
                public static class Occupancy
                {
                    public static readonly Key ActionOff = "ActionOff";
                    public static readonly Key ActionOn = "ActionOn";
                    public static readonly Key Delay = "Delay";
                    public static readonly Key DelayOffLive = "DelayOffLive";
                    public static readonly Key ReloadEs = "ReloadEs";
                    public static readonly Key State = "State";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// Has the same twelve names, in the same order, as OutdoorLight. The two classes
                /// stay separate, so the section is chosen by class and not by string.
                /// </summary>
                public static class RoomLight
                {
                    public static readonly Key ActionOff = "ActionOff";
                    public static readonly Key ActionOn = "ActionOn";
                    public static readonly Key DelayOff = "DelayOff";
                    public static readonly Key DelayOffLive = "DelayOffLive";
                    public static readonly Key DelayOn = "DelayOn";
                    public static readonly Key DelayOnLive = "DelayOnLive";
                    /// <summary>
                    /// Lux/LuxInv and SpOn/SpOff form pairs. DelayOn and DelayOff each have a Live
                    /// twin, which gives four Delay keys.
                    /// </summary>
                    public static readonly Key Lux = "Lux";
                    public static readonly Key LuxInv = "LuxInv";
                    public static readonly Key SpOff = "SpOff";
                    public static readonly Key SpOn = "SpOn";
                    public static readonly Key State = "State";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// Mirrors RoomLight key for key. A key added to one class does not appear in the
                /// other unless it is added there too.
                /// </summary>
                public static class OutdoorLight
                {
                    public static readonly Key ActionOff = "ActionOff";
                    public static readonly Key ActionOn = "ActionOn";
                    public static readonly Key DelayOff = "DelayOff";
                    public static readonly Key DelayOffLive = "DelayOffLive";
                    public static readonly Key DelayOn = "DelayOn";
                    public static readonly Key DelayOnLive = "DelayOnLive";
                    public static readonly Key Lux = "Lux";
                    public static readonly Key LuxInv = "LuxInv";
                    public static readonly Key SpOff = "SpOff";
                    public static readonly Key SpOn = "SpOn";
                    public static readonly Key State = "State";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// With four keys, this is the smallest of the light sections; it has no delay, lux
                /// or state keys.
                /// </summary>
                public static class CorridorLight
                {
                    public static readonly Key ActionOff = "ActionOff";
                    public static readonly Key ActionOn = "ActionOn";
                    public static readonly Key ReloadEs = "ReloadEs";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// The largest section, with twenty-three keys. The first twenty-one run in
                /// alphabetical order from ActionReturnConstant to Top, and Calibration and Title
                /// follow outside that order.
                /// </summary>
                public static class CtrlLux
                {
                    public static readonly Key ActionReturnConstant = "ActionReturnConstant";
                    public static readonly Key DayLightK = "DayLightK";
                    public static readonly Key DisableManualWhenOff = "DisableManualWhenOff";
                    /// <summary>
                    /// Here FailState is a single key, while Module.Dimmer.FailState is a nested
                    /// class holding Timeout and Title. The same name therefore stands for two
                    /// different things depending on the path.
                    /// </summary>
                    public static readonly Key FailState = "FailState";
                    public static readonly Key Index = "Index";
                    public static readonly Key Level = "Level";
                    /// <summary>
                    /// Level with Level1 and Level2, and MasterMin with SlaveMin1 and SlaveMin2,
                    /// each pair an unnumbered entry with two numbered ones.
                    /// </summary>
                    public static readonly Key Level1 = "Level1";
                    public static readonly Key Level2 = "Level2";
                    public static readonly Key LuxEstimated = "LuxEstimated";
                    public static readonly Key LuxTarget = "LuxTarget";
                    public static readonly Key MasterMin = "MasterMin";
                    public static readonly Key On = "On";
                    public static readonly Key Reference = "Reference";
                    public static readonly Key SlaveMin1 = "SlaveMin1";
                    public static readonly Key SlaveMin2 = "SlaveMin2";
                    public static readonly Key State = "State";
                    public static readonly Key TableCal = "TableCal";
                    /// <summary>
                    /// TimerManual has a Live twin, TimerManualLive; TimerCalibrationLive appears
                    /// without a TimerCalibration key, beside Calibration further down.
                    /// </summary>
                    public static readonly Key TimerCalibrationLive = "TimerCalibrationLive";
                    public static readonly Key TimerManual = "TimerManual";
                    public static readonly Key TimerManualLive = "TimerManualLive";
                    public static readonly Key Top = "Top";
                    public static readonly Key Calibration = "Calibration";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// TimerDisable and TimerDisableLive form one pair. TcAuto and TcManual share the
                /// words Auto and Manual with S01Auto and S02Manual in StateTableTc.
                /// </summary>
                public static class TableTc
                {
                    public static readonly Key State = "State";
                    public static readonly Key Table = "Table";
                    public static readonly Key Tc = "Tc";
                    public static readonly Key TcAuto = "TcAuto";
                    public static readonly Key TcManual = "TcManual";
                    public static readonly Key TimerDisable = "TimerDisable";
                    public static readonly Key TimerDisableLive = "TimerDisableLive";
                    public static readonly Key Title = "Title";
                }

                /// <summary>
                /// One class covers two sequences through TitleA and TitleB, the same A and B as
                /// SeqA and SeqB in FlagDis and SequenceA and SequenceB in DisableFlags. Step and
                /// Steps differ only by the final s.
                /// </summary>
                public static class Sequence
                {
                    public static readonly Key DelayLive = "DelayLive";
                    public static readonly Key State = "State";
                    public static readonly Key Step = "Step";
                    public static readonly Key Steps = "Steps";
                    public static readonly Key TitleA = "TitleA";
                    public static readonly Key TitleB = "TitleB";
                    public static readonly Key EnableTarget = "EnableTarget";
                    public static readonly Key Target = "Target";
                }
            }

            /// <summary>
            /// A top-level Name/Description pair plus eight per-function classes holding the same
            /// pair, which gives 9 × 2 = 18 keys. Every per-function class is named Fn followed by
            /// SmartLight and a part name.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";

                public static class FnSmartLightMain
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightState
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightCustom1
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightLevel
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightTc
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightLux
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightPresence
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }

                public static class FnSmartLightDiag
                {
                    public static readonly Key Name = "Name";
                    public static readonly Key Description = "Description";
                }
            }

            /// <summary>
            /// Six states numbered S01 to S06. Every state class here uses a two-digit prefix
            /// starting at 01.
            /// </summary>
            public static class State
            {
                public static readonly Key S01Off = "S01Off";
                public static readonly Key S02On = "S02On";
                public static readonly Key S03ForcedOn = "S03ForcedOn";
                public static readonly Key S04ForcedOff = "S04ForcedOff";
                public static readonly Key S05ForcedValue = "S05ForcedValue";
                public static readonly Key S06Disabled = "S06Disabled";
            }

            /// <summary>
            /// Twelve flag names without numbered prefixes; their order in the source is the only
            /// order they carry.
            /// </summary>
            public static class Flag
            {
                public static readonly Key On = "On";
                public static readonly Key Dimmer = "Dimmer";
                public static readonly Key Constant = "Constant";
                public static readonly Key Tc = "Tc";
                public static readonly Key TcManual = "TcManual";
                public static readonly Key ForceOn = "ForceOn";
                public static readonly Key ForceOff = "ForceOff";
                public static readonly Key ForceValue = "ForceValue";
                public static readonly Key DisableTimer = "DisableTimer";
                public static readonly Key TimerOutputRefresh = "TimerOutputRefresh";
                public static readonly Key StressLight = "StressLight";
                public static readonly Key Calibrating = "Calibrating";
            }

            /// <summary>
            /// Eight names appear twice, plain and with a Dis suffix, and Calendar appears only as
            /// CalendarDis, which gives 8 × 2 + 1 = 17 keys.
            /// </summary>
            public static class FlagDis
            {
                public static readonly Key TimerEs = "TimerEs";
                public static readonly Key TimerEsDis = "TimerEsDis";
                public static readonly Key DigAutomation = "DigAutomation";
                public static readonly Key DigAutomationDis = "DigAutomationDis";
                public static readonly Key CalendarDis = "CalendarDis";
                public static readonly Key RoomOccupancy = "RoomOccupancy";
                public static readonly Key RoomOccupancyDis = "RoomOccupancyDis";
                public static readonly Key OutdoorLight = "OutdoorLight";
                public static readonly Key OutdoorLightDis = "OutdoorLightDis";
                public static readonly Key RoomLight = "RoomLight";
                public static readonly Key RoomLightDis = "RoomLightDis";
                public static readonly Key CorridorLight = "CorridorLight";
                public static readonly Key CorridorLightDis = "CorridorLightDis";
                public static readonly Key SeqA = "SeqA";
                public static readonly Key SeqADis = "SeqADis";
                public static readonly Key SeqB = "SeqB";
                public static readonly Key SeqBDis = "SeqBDis";
            }

            /// <summary>
            /// Thirteen actions, A01 to A13. First come four plain ones (On, Off, Toggle, Delta),
            /// then three force kinds (ForceOn, ForceOff, ForceVal), each with On, Off and Toggle,
            /// so 4 + 3 × 3 = 13. For example, A08 opens the ForceOff block because 4 + 3 + 1 = 8.
            /// </summary>
            public static class ActionBasic
            {
                public static readonly Key A01On = "A01On";
                public static readonly Key A02Off = "A02Off";
                public static readonly Key A03Toggle = "A03Toggle";
                public static readonly Key A04Delta = "A04Delta";
                public static readonly Key A05ForceOnOn = "A05ForceOnOn";
                public static readonly Key A06ForceOnOff = "A06ForceOnOff";
                public static readonly Key A07ForceOnToggle = "A07ForceOnToggle";
                public static readonly Key A08ForceOffOn = "A08ForceOffOn";
                public static readonly Key A09ForceOffOff = "A09ForceOffOff";
                public static readonly Key A10ForceOffToggle = "A10ForceOffToggle";
                public static readonly Key A11ForceValOn = "A11ForceValOn";
                public static readonly Key A12ForceValOff = "A12ForceValOff";
                public static readonly Key A13ForceValToggle = "A13ForceValToggle";
            }

            /// <summary>
            /// Five scenes, S1 to S5, without zero padding. SetCmd ends its keys with the same S1
            /// to S5 suffixes.
            /// </summary>
            public static class Scene
            {
                public static readonly Key S1 = "S1";
                public static readonly Key S2 = "S2";
                public static readonly Key S3 = "S3";
                public static readonly Key S4 = "S4";
                public static readonly Key S5 = "S5";
            }

            /// <summary>
            /// The same three strings as the first three fields of DisableCmd, declared as separate
            /// fields in a separate class.
            /// </summary>
            public static class DigitalCmd
            {
                public static readonly Key D01Enable = "D01Enable";
                public static readonly Key D02Disable = "D02Disable";
                public static readonly Key D03Toggle = "D03Toggle";
            }

            /// <summary>
            /// Follows the DigitalCmd pattern and adds D04DisableTimeout as a fourth choice.
            /// </summary>
            public static class DisableCmd
            {
                public static readonly Key D01Enable = "D01Enable";
                public static readonly Key D02Disable = "D02Disable";
                public static readonly Key D03Toggle = "D03Toggle";
                public static readonly Key D04DisableTimeout = "D04DisableTimeout";
            }

            /// <summary>
            /// Nine names with no numbered prefix. FlagDis uses different forms for some of them,
            /// such as SeqA where this class has SequenceA, so the two classes share neither text
            /// nor field objects.
            /// </summary>
            public static class DisableFlags
            {
                public static readonly Key EnergySave = "EnergySave";
                public static readonly Key Digital = "Digital";
                public static readonly Key Calendar = "Calendar";
                public static readonly Key Occupancy = "Occupancy";
                public static readonly Key OutdoorLight = "OutdoorLight";
                public static readonly Key RoomLight = "RoomLight";
                public static readonly Key CorridorLight = "CorridorLight";
                public static readonly Key SequenceA = "SequenceA";
                public static readonly Key SequenceB = "SequenceB";
            }

            /// <summary>
            /// S01 to S05 each select a scene. The later keys number three blocks of five (Level,
            /// Lux, Tc), so the prefix is block × 5 + scene with Level as block 0. For example, Lux
            /// for scene 3 is 1 × 5 + 3 = S08, and Tc for scene 4 is 2 × 5 + 4 = S14.
            /// </summary>
            public static class SetCmd
            {
                public static readonly Key S01SetS1 = "S01SetS1";
                public static readonly Key S02SetS2 = "S02SetS2";
                public static readonly Key S03SetS3 = "S03SetS3";
                public static readonly Key S04SetS4 = "S04SetS4";
                public static readonly Key S05SetS5 = "S05SetS5";
                // The labels of the smart-light action panel's set fields (level, lux, colour
                // temperature of the five scenes); the panel appends the unit symbol.
                public static readonly Key S01SetLevelS1 = "S01SetLevelS1";
                public static readonly Key S02SetLevelS2 = "S02SetLevelS2";
                public static readonly Key S03SetLevelS3 = "S03SetLevelS3";
                public static readonly Key S04SetLevelS4 = "S04SetLevelS4";
                public static readonly Key S05SetLevelS5 = "S05SetLevelS5";
                public static readonly Key S06SetLuxS1 = "S06SetLuxS1";
                public static readonly Key S07SetLuxS2 = "S07SetLuxS2";
                public static readonly Key S08SetLuxS3 = "S08SetLuxS3";
                public static readonly Key S09SetLuxS4 = "S09SetLuxS4";
                /// <summary>
                /// The prefix counter restarts after S05SetS5, so S01SetS1 and S01SetLevelS1 share
                /// S01 and only the rest of the text separates them. Two-digit prefixes keep
                /// S09SetLuxS4 before S10SetLuxS5 in ordinal string order, where a one-digit S9
                /// would sort after S10.
                /// </summary>
                public static readonly Key S10SetLuxS5 = "S10SetLuxS5";
                public static readonly Key S11SetTcS1 = "S11SetTcS1";
                public static readonly Key S12SetTcS2 = "S12SetTcS2";
                public static readonly Key S13SetTcS3 = "S13SetTcS3";
                public static readonly Key S14SetTcS4 = "S14SetTcS4";
                public static readonly Key S15SetTcS5 = "S15SetTcS5";
            }

            /// <summary>
            /// Two modes and a toggle. M03Toggle also appears in ModeTc as a separate field with
            /// the same text.
            /// </summary>
            public static class ModeCtrl
            {
                public static readonly Key M01Dimmer = "M01Dimmer";
                public static readonly Key M02Constant = "M02Constant";
                public static readonly Key M03Toggle = "M03Toggle";
            }

            /// <summary>
            /// Auto and Manual plus a toggle, following the same M01 to M03 numbering as ModeCtrl.
            /// </summary>
            public static class ModeTc
            {
                public static readonly Key M01Auto = "M01Auto";
                public static readonly Key M02Manual = "M02Manual";
                public static readonly Key M03Toggle = "M03Toggle";
            }

            /// <summary>
            /// Three choices with no numbered prefix, Off first, then StartToOn and OnToEnd.
            /// </summary>
            public static class AdjMode
            {
                public static readonly Key Off = "Off";
                public static readonly Key StartToOn = "StartToOn";
                public static readonly Key OnToEnd = "OnToEnd";
            }

            /// <summary>
            /// Five targets (Main, Zone1, Zone2, Zones, MainZones), each in two forms,
            /// OnlyLastChange then GroupActionLastChange, which gives 5 × 2 = 10 keys.
            /// </summary>
            public static class AdjTarget
            {
                public static readonly Key TargetMainOnlyLastChange = "TargetMainOnlyLastChange";
                public static readonly Key TargetMainGroupActionLastChange = "TargetMainGroupActionLastChange";
                public static readonly Key TargetZone1OnlyLastChange = "TargetZone1OnlyLastChange";
                public static readonly Key TargetZone1GroupActionLastChange = "TargetZone1GroupActionLastChange";
                public static readonly Key TargetZone2OnlyLastChange = "TargetZone2OnlyLastChange";
                public static readonly Key TargetZone2GroupActionLastChange = "TargetZone2GroupActionLastChange";
                public static readonly Key TargetZonesOnlyLastChange = "TargetZonesOnlyLastChange";
                public static readonly Key TargetZonesGroupActionLastChange = "TargetZonesGroupActionLastChange";
                public static readonly Key TargetMainZonesOnlyLastChange = "TargetMainZonesOnlyLastChange";
                public static readonly Key TargetMainZonesGroupActionLastChange = "TargetMainZonesGroupActionLastChange";
            }

            public static class StateEnergySave
            {
                public static readonly Key S01Idle = "S01Idle";
                public static readonly Key S02Running = "S02Running";
                public static readonly Key S03Expired = "S03Expired";
            }

            public static class StateOccupancy
            {
                public static readonly Key S01Free = "S01Free";
                public static readonly Key S02Occupied = "S02Occupied";
                public static readonly Key S03DelayOff = "S03DelayOff";
            }

            /// <summary>
            /// S01 to S04 alternate between a plain state and a delay state, and S05SensorError is
            /// the only error state here.
            /// </summary>
            public static class StateComp
            {
                public static readonly Key S01Below = "S01Below";
                public static readonly Key S02DelayOn = "S02DelayOn";
                public static readonly Key S03Above = "S03Above";
                public static readonly Key S04DelayOff = "S04DelayOff";
                public static readonly Key S05SensorError = "S05SensorError";
            }

            /// <summary>
            /// S04Disabled and S05DisabledTimeout share the Disabled stem, the same pattern as
            /// S02Manual and S03ManualTimeout in StateTableTc.
            /// </summary>
            public static class StateCtrlLux
            {
                public static readonly Key S01Init = "S01Init";
                public static readonly Key S02Controlling = "S02Controlling";
                public static readonly Key S03Fail = "S03Fail";
                public static readonly Key S04Disabled = "S04Disabled";
                public static readonly Key S05DisabledTimeout = "S05DisabledTimeout";
            }

            public static class StateTableTc
            {
                public static readonly Key S01Auto = "S01Auto";
                public static readonly Key S02Manual = "S02Manual";
                public static readonly Key S03ManualTimeout = "S03ManualTimeout";
            }

            /// <summary>
            /// Three states, the same count as StateEnergySave, StateOccupancy and StateTableTc.
            /// </summary>
            public static class StateSequence
            {
                public static readonly Key S01Stopped = "S01Stopped";
                public static readonly Key S02Running = "S02Running";
                public static readonly Key S03Paused = "S03Paused";
            }

            /// <summary>
            /// Icon key sets in seven nested classes. Six of them hold the same four names (On,
            /// Off, OnDis, OffDis), each as its own field.
            /// </summary>
            public static class Live
            {
                /// <summary>
                /// Fourteen keys: On and Off first, then Dimmer and Constant, each in three forms
                /// (plain, Tc, TcManual) with On and Off, so 2 + 2 × 3 × 2 = 14.
                /// </summary>
                public static class IconOnOff
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key DimmerOn = "DimmerOn";
                    public static readonly Key DimmerOff = "DimmerOff";
                    public static readonly Key DimmerTcOn = "DimmerTcOn";
                    public static readonly Key DimmerTcOff = "DimmerTcOff";
                    public static readonly Key DimmerTcManualOn = "DimmerTcManualOn";
                    public static readonly Key DimmerTcManualOff = "DimmerTcManualOff";
                    public static readonly Key ConstantOn = "ConstantOn";
                    public static readonly Key ConstantOff = "ConstantOff";
                    public static readonly Key ConstantTcOn = "ConstantTcOn";
                    public static readonly Key ConstantTcOff = "ConstantTcOff";
                    public static readonly Key ConstantTcManualOn = "ConstantTcManualOn";
                    public static readonly Key ConstantTcManualOff = "ConstantTcManualOff";
                }

                /// <summary>
                /// On and Off combined with the Dis suffix give the four keys that recur through
                /// the remaining icon classes.
                /// </summary>
                public static class IconDigAut
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key OnDis = "OnDis";
                    public static readonly Key OffDis = "OffDis";
                }

                public static class IconTimerEs
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key OnDis = "OnDis";
                    public static readonly Key OffDis = "OffDis";
                }

                public static class IconRoomOccupancy
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key OnDis = "OnDis";
                    public static readonly Key OffDis = "OffDis";
                }

                public static class IconRoomLight
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key OnDis = "OnDis";
                    public static readonly Key OffDis = "OffDis";
                }

                public static class IconOutdoorLight
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key OnDis = "OnDis";
                    public static readonly Key OffDis = "OffDis";
                }

                public static class IconCorridorLight
                {
                    public static readonly Key On = "On";
                    public static readonly Key Off = "Off";
                    public static readonly Key OnDis = "OnDis";
                    public static readonly Key OffDis = "OffDis";
                }
            }

            /// <summary>
            /// Numbering starts at M00 here and in TemperatureMode, where the other numbered
            /// classes start at 01. M01 to M03 are Dimmer in its plain, two-zone and three-zone
            /// forms, and M04 to M06 are Constant in the same three forms, so Constant's n-th form
            /// is M0(n + 3).
            /// </summary>
            public static class WorkMode
            {
                public static readonly Key M00OnOff = "M00OnOff";
                public static readonly Key M01Dimmer = "M01Dimmer";
                public static readonly Key M02Dimmer2Zones = "M02Dimmer2Zones";
                public static readonly Key M03Dimmer3Zones = "M03Dimmer3Zones";
                public static readonly Key M04Constant = "M04Constant";
                public static readonly Key M05Constant2Zones = "M05Constant2Zones";
                public static readonly Key M06Constant3Zones = "M06Constant3Zones";
            }

            /// <summary>
            /// M00None is the zero entry, and the three other modes follow as M01 to M03.
            /// </summary>
            public static class TemperatureMode
            {
                public static readonly Key M00None = "M00None";
                public static readonly Key M01LocalTable = "M01LocalTable";
                public static readonly Key M02ExternalTable = "M02ExternalTable";
                public static readonly Key M03Constant = "M03Constant";
            }

            // The enable command's choices (off/on) and how several enables combine (or/and), as
            // the action panels list them.
            public static class Action
            {
                public static class Enable
                {
                    /// <summary>
                    /// These keys sit three classes deep under Action.Enable. The path, not the
                    /// text, separates these On and Off fields from the On and Off fields of Flag
                    /// and the icon classes.
                    /// </summary>
                    public static class Choice
                    {
                        public static readonly Key Off = "Off";
                        public static readonly Key On = "On";
                        public static readonly Key Or = "Or";
                        public static readonly Key And = "And";
                    }
                }
            }
        }
    }
}
