/*
 * Builds the Modbus register map for one smart-light function and hands it to the gateway
 * singleton. BuildMap checks the function type, resets a static running index, and creates one
 * provider describing the function. It then decodes the configuration flags into static booleans
 * and adds status, action, scene, parameter and timer objects in a fixed order, each with a
 * register list from a private helper. Every helper reads those booleans to mark registers hidden
 * and takes its register numbers from the same counter. So BuildMap must set the flags first, and
 * the order of its calls fixes the numbering. The provider goes to the gateway only after all
 * objects are attached.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CorridorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.OutdoorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.TableTc;
using CfgFlagEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum;

namespace FENTATIA.Model.GatewayModbus.Map
{
    /// <summary>
    /// All working state lives in the static fields below rather than in an instance. One BuildMap
    /// run must finish before another starts, or the two runs would share the counter and the
    /// feature switches.
    /// </summary>
    public static class MapFxSmartLight
    {
        /// <summary>
        /// Running number shared by BuildMap and every helper. Each provider, object and register
        /// takes the current value and advances it, so numbers are unique within one run and start
        /// again from 0 on the next run.
        /// </summary>
        private static int _index;
        /// <summary>
        /// This field and the eleven below are feature switches. BuildMap fills them from the
        /// flags, and the helpers read them to compute unvis. They keep the last run's values until
        /// BuildMap overwrites all twelve, which happens before any helper is called.
        /// </summary>
        private static bool _energySave;
        private static bool _roomLight;
        private static bool _roomOccupancy;
        private static bool _outdoorLight;
        private static bool _sequenceA;
        private static bool _sequenceB;
        private static bool _corridorLight;
        private static bool _color;
        /// <summary>
        /// Inverted sense: this is true when the OnOff flag is absent, so false means an
        /// on/off-only light.
        /// </summary>
        private static bool _dimmer;
        private static bool _lux;
        /// <summary>
        /// This is true for SlaveOne or SlaveTwo, so _slave2 being true always implies _slave1
        /// being true.
        /// </summary>
        private static bool _slave1;
        private static bool _slave2;

        /// <summary>
        /// Maps a single function. Inputs that are not FnSmartLight add nothing.
        /// </summary>
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            // The pattern match binds SmartLight for the rest of the method. Other FnBase types
            // leave the static fields and the gateway untouched.
            if (fb is not FnSmartLight SmartLight)
            {
                return;
            }
            else
            {
                // The counter is reset only after the type check, so a rejected call leaves the
                // previous numbering state unchanged.
                _index = 0;
            }

            // Index = _index++ gives the provider number 0 and leaves the counter at 1. This
            // provider is then passed as the owner to every AddModbusObject call below.
            var modInfoProvider = new ModbusInfoProvider
            {
                Index = _index++,
                NodeType = RegEnum.NodeType.Functions,
                Element = SmartLight.RawFunction,
                Id = SmartLight.RawFunction.UId,
                ParId = SmartLight.RawFunction.ParentMod.UId,
                Name = SmartLight.RawFunction.Name,
                Path = SmartLight.RawFunction.Path,
            };

            // Called with the fresh provider before any object is attached to it.
            Map.RecoveryModbusObjectUserData(modInfoProvider);

            // The raw flag value is cast to the enum. Each HasFlag test below is true only when
            // every bit of the named flag is set in this value.
            var type = (CfgFlagEnum)SmartLight.Flags.Content.Value;

            _energySave = type.HasFlag(CfgFlagEnum.EnergySave);
            _roomLight = type.HasFlag(CfgFlagEnum.RoomLight);
            _roomOccupancy = type.HasFlag(CfgFlagEnum.RoomOccupancy);
            _outdoorLight = type.HasFlag(CfgFlagEnum.OutdoorLight);
            _sequenceA = type.HasFlag(CfgFlagEnum.SequenceA);
            _sequenceB = type.HasFlag(CfgFlagEnum.SequenceB);
            _corridorLight = type.HasFlag(CfgFlagEnum.CorridorLight);
            _color = type.HasFlag(CfgFlagEnum.Color);
            // Example: with OnOff set, _dimmer is false. That hides the level registers, the Set
            // action, the four scenes and TimerRefresh.
            _dimmer = !type.HasFlag(CfgFlagEnum.OnOff);
            _lux = type.HasFlag(CfgFlagEnum.Lux);
            // Example: flags with only SlaveTwo set make both _slave1 and _slave2 true. The
            // CtrlLux registers Level1, Level2, Top, MasterMin, SlaveMin1 and SlaveMin2 are then
            // all visible.
            _slave1 = type.HasFlag(CfgFlagEnum.SlaveOne) || type.HasFlag(CfgFlagEnum.SlaveTwo);
            _slave2 = type.HasFlag(CfgFlagEnum.SlaveTwo);

            // General
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.Status, GetGeneralStatus(SmartLight.Status), false, false);
            // HW
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.EnergySaveStatus, GetEnergySaveStatus(SmartLight.EnergySaveStatus), !_energySave, false);
            // C# evaluates arguments left to right, so an object's number is taken before its
            // helper numbers the registers. The General object takes 1 and its nine registers take
            // 2 to 10. The EnergySave status object takes 11 and its registers take 12 and 13, so
            // this RoomLight object takes 14. The fifth argument hides an object when its feature
            // is off.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.RoomLightStatus, GetRoomLightStatus(SmartLight.RoomLightStatus), !_roomLight, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.RoomOccupancyStatus, GetRoomOccupancyStatus(SmartLight.RoomOccupancyStatus), !_roomOccupancy, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.OutdoorLightStatus, GetOutdoorLightStatus(SmartLight.OutdoorLightStatus), !_outdoorLight, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.CtrlLuxStatus, GetCtrlLuxStatus(SmartLight.CtrlLuxStatus), !_lux, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.TableTcStatus, GetTcStatus(SmartLight.TableTcStatus), !_color, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.SequenceAStatus, GetSequenceAStatus(SmartLight.SequenceAStatus), !_sequenceA, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.SequenceBStatus, GetSequenceBStatus(SmartLight.SequenceBStatus), !_sequenceB, false);
            // The action-support objects pass true as the last argument, while the status and
            // parameter objects pass false. All of them read the same ActionSimple instance, and
            // each helper picks out its own commands.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.ActionSimpleBasicSupport, GetBasicAction(SmartLight.ActionSimple), false, true);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.ActionSimpleDigitalAutomationSupport, GetDigitalAutomationAction(SmartLight.ActionSimple), false, true);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.ActionSimpleDisableSupport, GetDisableAction(SmartLight.ActionSimple), false, true);
            // The Set group exists only for dimmable lights, so the whole object is hidden for
            // on/off configurations.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.ActionSimpleSetSupport, GetSetAction(SmartLight.ActionSimple), !_dimmer, true);
            // This object is gated by the Lux flag, matching the constant-mode register inside it.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.ActionSimpleConstantModeSupport, GetConstantModeAction(SmartLight.ActionSimple), !_lux, true);
            // This object is gated by the Color flag, matching the colour-temperature mode
            // register inside it.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.ActionSimpleTcModeSupport, GetTcModeAction(SmartLight.ActionSimple), !_color, true);

            // Scene
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.S2, GetSceneParameter(SmartLight.S2), !_dimmer, false);
            // Each scene call takes three numbers whether or not it is hidden, so S2 to S5 use
            // twelve consecutive numbers. Because hidden entries still take numbers, later numbers
            // stay the same whatever the flags are.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.S3, GetSceneParameter(SmartLight.S3), !_dimmer, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.S4, GetSceneParameter(SmartLight.S4), !_dimmer, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.S5, GetSceneParameter(SmartLight.S5), !_dimmer, false);
            // Each parameter object is gated by the same flag as its status counterpart.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.EnergySave, GetEnergySaveParameter(SmartLight.EnergySave), !_energySave, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.RoomOccupancy, GetRoomOccupancyParameter(SmartLight.RoomOccupancy), !_roomOccupancy, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.RoomLight, GetRoomLightParameter(SmartLight.RoomLight), !_roomLight, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.OutdoorLight, GetOutdoorLightParameter(SmartLight.OutdoorLight), !_outdoorLight, false);
            // Corridor light has no status object. This object and its helper are the only places
            // _corridorLight is read.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.CorridorLight, GetCorridorLightParameter(SmartLight.CorridorLight), !_corridorLight, false);
            // The object is gated by _lux, but some of its registers depend on the slave flags
            // instead (see GetCtrlLuxParameter).
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.CtrlLux, GetCtrlLuxParameter(SmartLight.CtrlLux), !_lux, false);
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.TableTc, GetTableTcParameter(SmartLight.TableTc), !_color, false);

            // Timer e RTC
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.TimerDisable, RegEnum.Fun.Write, new SizeDynamic(SmartLight.TimerDisable.Content), unvis: false);
            // These timer entries use overloads that take a size directly instead of a register
            // list. TimerRefresh is hidden for on/off lights, while TimerDisable, one line above,
            // stays visible.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.TimerRefresh, RegEnum.Fun.Write, new SizeDynamic(SmartLight.TimerRefresh.Content), Note.Note.NoteEnum.None, !_dimmer, false);
            // RtcLocal is added with neither a size nor a register list and is always visible.
            Map.AddModbusObject(_index++, modInfoProvider, SmartLight.RawFunction, SmartLight.RtcLocal, RegEnum.Fun.Write, Note.Note.NoteEnum.None, false);

            // Registered last, so the gateway receives the provider with all objects already
            // attached.
            GatewayModbus.AddModbusProvider(modInfoProvider);
        }

        #region Summary

        /// <summary>
        /// Nine read registers with numbers in list order. FlagsDis has a fixed Byte size instead
        /// of a size derived from its option. Only the three level registers depend on _dimmer, and
        /// the rest are always visible.
        /// </summary>
        private static IList<ModbusInfoObject> GetGeneralStatus(SmartLightStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightState),
            Map.GetRegisterFromOpt(_index++, status, status.Flags, "f", RegEnum.Fun.R, new SizeDynamic(status.Flags), Note.Note.NoteEnum.FxSmartLightFlags),
            Map.GetRegisterFromOpt(_index++, status, status.FlagsDis, "fd", RegEnum.Fun.R, new SizeDynamic(RegEnum.DType.Byte), Note.Note.NoteEnum.FxSmartLightFlagsDis),
            Map.GetRegisterFromOpt(_index++, status, status.Level, "l", RegEnum.Fun.R, new SizeDynamic(status.Level), unvis: !_dimmer),
            Map.GetRegisterFromOpt(_index++, status, status.LevelOn, "lo", RegEnum.Fun.R, new SizeDynamic(status.LevelOn), unvis: !_dimmer),
            Map.GetRegisterFromOpt(_index++, status, status.LevelManual, "lm", RegEnum.Fun.R, new SizeDynamic(status.LevelManual), unvis: !_dimmer),
            Map.GetRegisterFromOpt(_index++, status, status.LastLevelBeforeForce, "lsbf", RegEnum.Fun.R, new SizeDynamic(status.LastLevelBeforeForce)),
            Map.GetRegisterFromOpt(_index++, status, status.TimerDisableLive, "td", RegEnum.Fun.R, new SizeDynamic(status.TimerDisableLive)),
            Map.GetRegisterFromOpt(_index++, status, status.TimerRefreshLive, "tr", RegEnum.Fun.R, new SizeDynamic(status.TimerRefreshLive))
        };

        /// <summary>
        /// The status helpers share one pattern. The state register passes its note and the hidden
        /// flag by position, and the other registers pass unvis by name, all with the same flag.
        /// </summary>
        private static IList<ModbusInfoObject> GetEnergySaveStatus(SmartLightEnergySaveStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightEsStates, !_energySave),
            Map.GetRegisterFromOpt(_index++, status, status.Timer, "t", RegEnum.Fun.R, new SizeDynamic(status.Timer), unvis: !_energySave)
        };

        /// <summary>
        /// Four read registers, all hidden unless RoomLight is set.
        /// </summary>
        private static IList<ModbusInfoObject> GetRoomLightStatus(SmartLightRoomLightStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightRoomStates, !_roomLight),
            Map.GetRegisterFromOpt(_index++, status, status.DelayOnLive, "don", RegEnum.Fun.R, new SizeDynamic(status.DelayOnLive), unvis: !_roomLight),
            Map.GetRegisterFromOpt(_index++, status, status.DelayOffLive, "doff", RegEnum.Fun.R, new SizeDynamic(status.DelayOffLive), unvis: !_roomLight),
            Map.GetRegisterFromOpt(_index++, status, status.Lux, "l", RegEnum.Fun.R, new SizeDynamic(status.Lux), unvis: !_roomLight),
        };

        /// <summary>
        /// Only two registers. Occupancy exposes no delay-on or lux value.
        /// </summary>
        private static IList<ModbusInfoObject> GetRoomOccupancyStatus(SmartLightRoomOccupancyStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightOccupancyStates, !_roomOccupancy),
            Map.GetRegisterFromOpt(_index++, status, status.DelayOffLive, "doff", RegEnum.Fun.R, new SizeDynamic(status.DelayOffLive), unvis: !_roomOccupancy),
        };

        /// <summary>
        /// This has the same layout as the room-light status, but it is gated by OutdoorLight
        /// instead.
        /// </summary>
        private static IList<ModbusInfoObject> GetOutdoorLightStatus(SmartLightOutdoorLightStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightOutdoorStates, !_outdoorLight),
            Map.GetRegisterFromOpt(_index++, status, status.DelayOnLive, "don", RegEnum.Fun.R, new SizeDynamic(status.DelayOnLive), unvis: !_outdoorLight),
            Map.GetRegisterFromOpt(_index++, status, status.DelayOffLive, "doff", RegEnum.Fun.R, new SizeDynamic(status.DelayOffLive), unvis: !_outdoorLight),
            Map.GetRegisterFromOpt(_index++, status, status.Lux, "l", RegEnum.Fun.R, new SizeDynamic(status.Lux), unvis: !_outdoorLight),
        };

        /// <summary>
        /// Visibility is mixed here. Level1 follows _slave1 and Level2 follows _slave2, while the
        /// rest follow _lux. Example: Lux with SlaveOne shows six of the seven registers and hides
        /// only Level2.
        /// </summary>
        private static IList<ModbusInfoObject> GetCtrlLuxStatus(CtrlLuxStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightLuxStates, !_lux),
            Map.GetRegisterFromOpt(_index++, status, status.LuxTarget, "lt", RegEnum.Fun.R, new SizeDynamic(status.LuxTarget), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, status, status.LuxEstimated, "le", RegEnum.Fun.R, new SizeDynamic(status.LuxEstimated), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, status, status.Level, "lc", RegEnum.Fun.R, new SizeDynamic(status.Level), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, status, status.Level1, "l1", RegEnum.Fun.R, new SizeDynamic(status.Level1), unvis: !_slave1),
            Map.GetRegisterFromOpt(_index++, status, status.Level2, "l2", RegEnum.Fun.R, new SizeDynamic(status.Level2), unvis: !_slave2),
            Map.GetRegisterFromOpt(_index++, status, status.TimerManualLive, "td", RegEnum.Fun.R, new SizeDynamic(status.TimerManualLive), unvis: !_lux)
        };

        /// <summary>
        /// Five read registers, all gated by Color.
        /// </summary>
        private static IList<ModbusInfoObject> GetTcStatus(TableTcStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightTcStates, !_color),
            Map.GetRegisterFromOpt(_index++, status, status.Tc, "tc", RegEnum.Fun.R, new SizeDynamic(status.Tc), unvis: !_color),
            Map.GetRegisterFromOpt(_index++, status, status.TcAuto, "tca", RegEnum.Fun.R, new SizeDynamic(status.TcAuto), unvis: !_color),
            Map.GetRegisterFromOpt(_index++, status, status.TcManual, "tcm", RegEnum.Fun.R, new SizeDynamic(status.TcManual), unvis: !_color),
            Map.GetRegisterFromOpt(_index++, status, status.TimerDisableLive, "td", RegEnum.Fun.R, new SizeDynamic(status.TimerDisableLive), unvis: !_color),
        };

        /// <summary>
        /// This is the same register set as GetSequenceBStatus. The two differ only in the flag
        /// that hides them.
        /// </summary>
        private static IList<ModbusInfoObject> GetSequenceAStatus(SmartLightSequenceStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightSequenceStates, !_sequenceA),
            Map.GetRegisterFromOpt(_index++, status, status.Step, "p", RegEnum.Fun.R, new SizeDynamic(status.Step), unvis: !_sequenceA),
            Map.GetRegisterFromOpt(_index++, status, status.Steps, "ps", RegEnum.Fun.R, new SizeDynamic(status.Steps), unvis: !_sequenceA),
            Map.GetRegisterFromOpt(_index++, status, status.DelayLive, "t", RegEnum.Fun.R, new SizeDynamic(status.DelayLive), unvis: !_sequenceA),
        };

        /// <summary>
        /// Mirrors GetSequenceAStatus but is gated by SequenceB, so the two sequences can be shown
        /// independently.
        /// </summary>
        private static IList<ModbusInfoObject> GetSequenceBStatus(SmartLightSequenceStatus status) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, status, status.State, "s", RegEnum.Fun.R, new SizeDynamic(status.State), Note.Note.NoteEnum.FxSmartLightSequenceStates, !_sequenceB),
            Map.GetRegisterFromOpt(_index++, status, status.Step, "p", RegEnum.Fun.R, new SizeDynamic(status.Step), unvis: !_sequenceB),
            Map.GetRegisterFromOpt(_index++, status, status.Steps, "ps", RegEnum.Fun.R, new SizeDynamic(status.Steps), unvis: !_sequenceB),
            Map.GetRegisterFromOpt(_index++, status, status.DelayLive, "t", RegEnum.Fun.R, new SizeDynamic(status.DelayLive), unvis: !_sequenceB),
        };

        #endregion Summary

        #region Actions

        /// <summary>
        /// Six write registers. The command is always visible, and each other target needs its
        /// feature. Scene and level need _dimmer, lux needs _lux, colour temperature needs _color,
        /// and the energy-save reload needs _energySave.
        /// </summary>
        private static IList<ModbusInfoObject> GetBasicAction(SmartLightActionSimple action) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, action, action.ActionBasicCmd, "ab", RegEnum.Fun.Write, new SizeDynamic(action.ActionBasicCmd), Note.Note.NoteEnum.FxSmartLightBasicAction),
            Map.GetRegisterFromOpt(_index++, action, action.ActionBasicScene, "asc", RegEnum.Fun.Write, new SizeDynamic(action.ActionBasicScene), Note.Note.NoteEnum.FxSmartLightBasicActionScenes, !_dimmer),
            Map.GetRegisterFromOpt(_index++, action, action.ActionBasicLevel, "adl", RegEnum.Fun.Write, new SizeDynamic(action.ActionBasicLevel), unvis: !_dimmer),
            Map.GetRegisterFromOpt(_index++, action, action.ActionBasicLux, "adx", RegEnum.Fun.Write, new SizeDynamic(action.ActionBasicLux), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, action, action.ActionBasicTc, "adt", RegEnum.Fun.Write, new SizeDynamic(action.ActionBasicTc), unvis: !_color),
            Map.GetRegisterFromOpt(_index++, action, action.ActionBasicReloadEs, "are", RegEnum.Fun.Write, new SizeDynamic(action.ActionBasicReloadEs), unvis: !_energySave)
        };

        /// <summary>
        /// A single always-visible write register, because its object is never hidden.
        /// </summary>
        private static IList<ModbusInfoObject> GetDigitalAutomationAction(SmartLightActionSimple action) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, action, action.ActionDigitalAutomationCmd, "ada", RegEnum.Fun.Write, new SizeDynamic(action.ActionDigitalAutomationCmd), Note.Note.NoteEnum.FxSmartLightDigitalAction)
        };

        /// <summary>
        /// Both registers carry their own notes and are never hidden. That matches the object,
        /// whose hidden argument is also false.
        /// </summary>
        private static IList<ModbusInfoObject> GetDisableAction(SmartLightActionSimple action) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, action, action.ActionDisableCmd, "ad", RegEnum.Fun.Write, new SizeDynamic(action.ActionDisableCmd), Note.Note.NoteEnum.FxSmartLightDisableAction),
            Map.GetRegisterFromOpt(_index++, action, action.ActionDisableFlags, "df", RegEnum.Fun.Write, new SizeDynamic(action.ActionDisableFlags), Note.Note.NoteEnum.FxSmartLightDisableFlags)
        };

        /// <summary>
        /// Both registers repeat the object's _dimmer gating. So on an on/off light, the object and
        /// its contents are hidden together.
        /// </summary>
        private static IList<ModbusInfoObject> GetSetAction(SmartLightActionSimple action) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, action, action.ActionSetCmd, "sc", RegEnum.Fun.Write, new SizeDynamic(action.ActionSetCmd), Note.Note.NoteEnum.FxSmartLightSetAction, !_dimmer),
            Map.GetRegisterFromOpt(_index++, action, action.ActionSetValue, "sv", RegEnum.Fun.Write, new SizeDynamic(action.ActionSetValue), unvis: !_dimmer)
        };

        /// <summary>
        /// Its one register mirrors the object's _lux gating.
        /// </summary>
        private static IList<ModbusInfoObject> GetConstantModeAction(SmartLightActionSimple action) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, action, action.ActionConstantMode, "amc", RegEnum.Fun.Write, new SizeDynamic(action.ActionConstantMode), Note.Note.NoteEnum.FxSmartLightConstantModeAction, !_lux)
        };

        /// <summary>
        /// Its one register mirrors the object's _color gating.
        /// </summary>
        private static IList<ModbusInfoObject> GetTcModeAction(SmartLightActionSimple action) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, action, action.ActionTcMode, "amt", RegEnum.Fun.Write, new SizeDynamic(action.ActionTcMode), Note.Note.NoteEnum.FxSmartLightTcModeAction, !_color)
        };

        #endregion Actions 

        #region Parameters

        /// <summary>
        /// Called once for each of S2 to S5, adding three write registers each time in the order
        /// Level, Lux, Tc.
        /// </summary>
        private static IList<ModbusInfoObject> GetSceneParameter(SmartLightScene scene)
        {
            // The list starts with Level, which only needs _dimmer.
            var res = new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(_index++, scene, scene.Level, "le", RegEnum.Fun.Write, new SizeDynamic(scene.Level), unvis: !_dimmer)
            };

            // Lux is shown only when the light is both dimmable and lux-controlled. Example: OnOff
            // and Lux both set give _dimmer false, so this register is hidden even though _lux is
            // true.
            res.Add(Map.GetRegisterFromOpt(_index++, scene, scene.Lux, "lu", RegEnum.Fun.Write, new SizeDynamic(scene.Lux), unvis: !_dimmer || !_lux));
            // Tc likewise needs both _color and _dimmer.
            res.Add(Map.GetRegisterFromOpt(_index++, scene, scene.Tc, "tc", RegEnum.Fun.Write, new SizeDynamic(scene.Tc), unvis: !_color || !_dimmer));

            // The list always has three entries, so the index advances by three per scene.
            return res;
        }

        /// <summary>
        /// One write register, hidden unless EnergySave is set.
        /// </summary>
        private static IList<ModbusInfoObject> GetEnergySaveParameter(SmartLightEnergySave p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.Timer, "te", RegEnum.Fun.Write, new SizeDynamic(p.Timer), unvis: !_energySave)
        };

        /// <summary>
        /// Two write registers, both gated by RoomOccupancy.
        /// </summary>
        private static IList<ModbusInfoObject> GetRoomOccupancyParameter(SmartLightOccupancy p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.Delay, "d", RegEnum.Fun.Write, new SizeDynamic(p.Delay), unvis: !_roomOccupancy),
            Map.GetRegisterFromOpt(_index++, p, p.ReloadEs, "res", RegEnum.Fun.Write, new SizeDynamic(p.ReloadEs), unvis: !_roomOccupancy),
        };

        /// <summary>
        /// Two setpoints and two delays, all gated by RoomLight.
        /// </summary>
        private static IList<ModbusInfoObject> GetRoomLightParameter(SmartLightRoomLight p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.SpOn, "son", RegEnum.Fun.Write, new SizeDynamic(p.SpOn), unvis: !_roomLight),
            Map.GetRegisterFromOpt(_index++, p, p.SpOff, "soff", RegEnum.Fun.Write, new SizeDynamic(p.SpOff), unvis: !_roomLight),
            Map.GetRegisterFromOpt(_index++, p, p.DelayOn, "don", RegEnum.Fun.Write, new SizeDynamic(p.DelayOn), unvis: !_roomLight),
            Map.GetRegisterFromOpt(_index++, p, p.DelayOff, "doff", RegEnum.Fun.Write, new SizeDynamic(p.DelayOff), unvis: !_roomLight)
        };

        /// <summary>
        /// This is the same four-register layout as room light, gated by OutdoorLight.
        /// </summary>
        private static IList<ModbusInfoObject> GetOutdoorLightParameter(SmartLightOutdoorLight p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.SpOn, "son", RegEnum.Fun.Write, new SizeDynamic(p.SpOn), unvis: !_outdoorLight),
            Map.GetRegisterFromOpt(_index++, p, p.SpOff, "soff", RegEnum.Fun.Write, new SizeDynamic(p.SpOff), unvis: !_outdoorLight),
            Map.GetRegisterFromOpt(_index++, p, p.DelayOn, "don", RegEnum.Fun.Write, new SizeDynamic(p.DelayOn), unvis: !_outdoorLight),
            Map.GetRegisterFromOpt(_index++, p, p.DelayOff, "doff", RegEnum.Fun.Write, new SizeDynamic(p.DelayOff), unvis: !_outdoorLight)
        };

        /// <summary>
        /// This is the only register tied to corridor light.
        /// </summary>
        private static IList<ModbusInfoObject> GetCorridorLightParameter(SmartLightCorridorLight p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.ReloadEs, "res", RegEnum.Fun.Write, new SizeDynamic(p.ReloadEs), unvis: !_corridorLight)
        };

        /// <summary>
        /// Top, MasterMin and SlaveMin1 follow _slave1, and SlaveMin2 follows _slave2, while the
        /// last four follow _lux. With Lux set and no slave flags, only those last four are
        /// visible.
        /// </summary>
        private static IList<ModbusInfoObject> GetCtrlLuxParameter(CtrlLux p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.Top, "t", RegEnum.Fun.Write, new SizeDynamic(p.Top), unvis: !_slave1),
            Map.GetRegisterFromOpt(_index++, p, p.MasterMin, "m", RegEnum.Fun.Write, new SizeDynamic(p.MasterMin), unvis: !_slave1),
            Map.GetRegisterFromOpt(_index++, p, p.SlaveMin1, "s1", RegEnum.Fun.Write, new SizeDynamic(p.SlaveMin1), unvis: !_slave1),
            Map.GetRegisterFromOpt(_index++, p, p.SlaveMin2, "s2", RegEnum.Fun.Write, new SizeDynamic(p.SlaveMin2), unvis: !_slave2),
            Map.GetRegisterFromOpt(_index++, p, p.DayLightK, "k", RegEnum.Fun.Write, new SizeDynamic(p.DayLightK), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, p, p.FailState, "fs", RegEnum.Fun.Write, new SizeDynamic(p.FailState), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, p, p.TimerManual, "tm", RegEnum.Fun.Write, new SizeDynamic(p.TimerManual), unvis: !_lux),
            Map.GetRegisterFromOpt(_index++, p, p.DisableManualWhenOff, "dm", RegEnum.Fun.Write, new SizeDynamic(p.DisableManualWhenOff), unvis: !_lux)
        };

        /// <summary>
        /// One write register, gated by Color like the TableTc status.
        /// </summary>
        private static IList<ModbusInfoObject> GetTableTcParameter(TableTc p) => new List<ModbusInfoObject>
        {
            Map.GetRegisterFromOpt(_index++, p, p.TimerDisable, "td", RegEnum.Fun.Write, new SizeDynamic(p.TimerDisable), unvis: !_color)
        };

        #endregion Parameters

        #region Properties

        // Other Properties
        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;

        #endregion
    }
}
