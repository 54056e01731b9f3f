/*
 * Builds the BACnet object map for one smart-light function. BuildMap creates one provider for the
 * function and decodes its configuration flag word into static booleans. It then adds one group
 * object for each status block, action block, scene and parameter block, adds two timer values,
 * and registers the provider with the gateway. Each private Get* helper turns one block into a
 * list of child point descriptions, and the shared flags decide the last argument of every child.
 * All objects take their number from one static counter in call order, so a group takes its index
 * before its children take theirs.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CorridorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.OutdoorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.TableTc;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    /// <summary>
    /// The fields hold state only for the length of one BuildMap call. BuildMap rewrites the
    /// counter and every flag at its start, before any helper reads them.
    /// </summary>
    public static class MapFxSmartLight
    {
        /// <summary>
        /// Running object number shared by BuildMap and every helper. Each _index++ hands out the
        /// current value and then advances it, so the provider gets 0 and each following group or
        /// child gets the next integer.
        /// </summary>
        private static int _index;
        
        /// <summary>
        /// Feature switches decoded from the configuration flags. The helpers read these fields
        /// instead of taking parameters, so their results only fit the current function once
        /// BuildMap has set them. Each switch is passed negated as the last argument of the points
        /// it governs, so a point gets true there exactly when its feature is off.
        /// </summary>
        private static bool _energySave;
        private static bool _roomLight;
        private static bool _roomOccupancy;
        private static bool _outdoorLight;
        private static bool _sequenceA;
        private static bool _sequenceB;
        private static bool _corridorLight;
        private static bool _color;
        private static bool _dimmer;
        private static bool _lux;
        /// <summary>
        /// _slave1 is set by either Flag06 or Flag07, while _slave2 needs Flag07. So Flag07 alone
        /// turns on both, and Flag06 alone turns on only the first.
        /// </summary>
        private static bool _slave1;
        private static bool _slave2;
        /// <summary>
        /// Any function that is not an FnSmartLight returns at once, and the counter and flags stay
        /// as the previous call left them. The order of the AddBacnetObject calls below, and of the
        /// children inside each helper, fixes the object numbers. Inserting, removing or reordering
        /// any of them shifts the number of every later object.
        /// </summary>
        public static void BuildMap(FnBase fb)
        {
            if(!(fb is FnSmartLight fCloud))
                return;
            // Numbering restarts for each function, so indices are local to this provider.
            _index = 0;
            // The provider takes index 0 and leaves _index at 1. Its ParId reads the parent
            // module's UId, so RawFunction.ParentMod has to be non-null here.
            BacnetInfoProvider provider = new()
            {
                Index = _index++,
                NodeType = NodeType.FullMod,
                Element = fCloud.RawFunction,
                Id = fCloud.RawFunction.UId,
                ParId = fCloud.RawFunction.ParentMod.UId,
                Name = fCloud.RawFunction.Name,
                Path = fCloud.RawFunction.Path,
            };
            // Called with the fully built provider, before any object is added to it.
            Map.RecoveryBacnetObjectUserData(provider);

            // The flags content is an int asset holding the configuration bits.
            SmartLightEnum.CfgFlagEnum flags = (SmartLightEnum.CfgFlagEnum)fCloud.Flags.Content.Value;
            // The flags are decoded before the first AddBacnetObject call because the helper calls
            // in those argument lists read these fields.
            _energySave = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag09);
            _roomLight = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag08);
            _roomOccupancy = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag10);
            _outdoorLight = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag11);
            _sequenceA = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag12);
            _sequenceB = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag13);
            _corridorLight = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag14);
            _color = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Tc);
            // Inverted: the dimmer features are on unless the OnOffOnly bit is set. A flag word of
            // 0 therefore gives _dimmer true and every other switch false.
            _dimmer = !flags.HasFlag(SmartLightEnum.CfgFlagEnum.OnOffOnly);
            _lux = flags.HasFlag(SmartLightEnum.CfgFlagEnum.CtrlLux);
            _slave1 = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag06) || flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag07);
            _slave2 = flags.HasFlag(SmartLightEnum.CfgFlagEnum.Flag07);

            // C# evaluates arguments left to right, so _index++ here numbers the group before
            // GetGeneralStatus numbers its children. Traced: the provider is 0, this group is 1
            // and its nine children are 2 to 10. The energy-save group is 11 with children 12 and
            // 13, and the room-light group is 14 with children 15 to 18. This group always gets
            // false as its last argument.
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.Status, GetGeneralStatus(fCloud.Status),false);
            // Each feature group passes its own negated flag, and its helper passes that flag to
            // the children as well. The exception is the lux status block, which gates its two
            // slave levels by the slave flags instead.
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.EnergySaveStatus, GetEnergySaveStatus(fCloud.EnergySaveStatus), !_energySave);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.RoomLightStatus, GetRoomLightStatus(fCloud.RoomLightStatus), !_roomLight);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.RoomOccupancyStatus, GetRoomOccupancyStatus(fCloud.RoomOccupancyStatus), !_roomOccupancy);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.OutdoorLightStatus, GetOutdoorLightStatus(fCloud.OutdoorLightStatus), !_outdoorLight);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.CtrlLuxStatus, GetCtrlLuxStatus(fCloud.CtrlLuxStatus), !_lux);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.TableTcStatus, GetTcStatus(fCloud.TableTcStatus), !_color);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.SequenceAStatus, GetSequenceAStatus(fCloud.SequenceAStatus), !_sequenceA);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.SequenceBStatus, GetSequenceBStatus(fCloud.SequenceBStatus), !_sequenceB);
            // The next six groups all read the same ActionSimple object, and each helper exposes a
            // different subset of its members under a different support asset. The basic,
            // digital-automation and disable groups pass false here, so any gating is left to
            // their children.
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.ActionSimpleBasicSupport, GetBasicAction(fCloud.ActionSimple), false);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.ActionSimpleDigitalAutomationSupport, GetDigitalAutomationAction(fCloud.ActionSimple), false);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.ActionSimpleDisableSupport, GetDisableAction(fCloud.ActionSimple), false);
            // The set action and the scene groups depend only on dimming, so an on/off-only light
            // gets true for all of them.
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.ActionSimpleSetSupport, GetSetAction(fCloud.ActionSimple), !_dimmer);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.ActionSimpleConstantModeSupport, GetConstantModeAction(fCloud.ActionSimple), !_lux);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.ActionSimpleTcModeSupport, GetTcModeAction(fCloud.ActionSimple), !_color);
            // The four scenes S2 to S5 share one helper. Each contributes three children with the
            // same keys "le", "lu" and "tc", and they differ only by the scene object and their
            // indices.
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.S2, GetSceneParameter(fCloud.S2), !_dimmer);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.S3, GetSceneParameter(fCloud.S3), !_dimmer);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.S4, GetSceneParameter(fCloud.S4), !_dimmer);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.S5, GetSceneParameter(fCloud.S5), !_dimmer);
            // Parameter groups use the same flags as the matching status groups. Corridor light
            // has this parameter group but no status group, so _corridorLight is read only here
            // and in its helper.
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.EnergySave, GetEnergySaveParameter(fCloud.EnergySave), !_energySave);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.RoomOccupancy, GetRoomOccupancyParameter(fCloud.RoomOccupancy), !_roomOccupancy);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.RoomLight, GetRoomLightParameter(fCloud.RoomLight), !_roomLight);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.OutdoorLight, GetOutdoorLightParameter(fCloud.OutdoorLight), !_outdoorLight);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.CorridorLight, GetCorridorLightParameter(fCloud.CorridorLight), !_corridorLight);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.CtrlLux, GetCtrlLuxParameter(fCloud.CtrlLux), !_lux);
            Map.AddBacnetObject(_index++, provider, fCloud.RawFunction, fCloud.TableTc, GetTableTcParameter(fCloud.TableTc), !_color);
            // The two timers are added through an overload that takes an object type, a size and a
            // note instead of a child list. They have no children and so take two consecutive
            // indices. The disable timer always gets false, while the refresh timer is gated by
            // dimming.
            Map.AddBacnetObject(_index++, Obj.Value, provider, fCloud.RawFunction, fCloud.TimerDisable, new SizeBac(fCloud.TimerDisable.Content), Note.Note.NoteBac.None, false);
            Map.AddBacnetObject(_index++, Obj.Value, provider, fCloud.RawFunction, fCloud.TimerRefresh, new SizeBac(fCloud.TimerRefresh.Content), Note.Note.NoteBac.None, !_dimmer);
            
            // Registration comes last, after every object has been added against the provider.
            GatewayBacnet.AddBacnetProvider(provider);
        }
        
        /// <summary>
        /// Returns nine children in a fixed order: the state as Int with its note, the two flag
        /// sets as BitString, then float levels and live timers. Only Level, LevelOn and
        /// LevelManual depend on dimming. LastLevelBeforeForce and both live timers always get
        /// false, as do the state and the flags.
        /// </summary>
        private static IList<BacnetInfoObject> GetGeneralStatus(SmartLightStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightState, false),
                Map.GetBacnetObjetFromOpt(_index++, Obj.BitString, status, status.Flags, new SizeBac(status.Flags), "f", Note.Note.NoteBac.FxSmartLightFlags, false),
                Map.GetBacnetObjetFromOpt(_index++, Obj.BitString, status, status.FlagsDis, new SizeBac(status.FlagsDis), "fd", Note.Note.NoteBac.FxSmartLightFlagsDis, false),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Level, new SizeBac(status.Level), "l", Note.Note.NoteBac.None, !_dimmer),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.LevelOn, new SizeBac(status.LevelOn), "lo", Note.Note.NoteBac.None, !_dimmer),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.LevelManual, new SizeBac(status.LevelManual), "lm", Note.Note.NoteBac.None, !_dimmer),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.LastLevelBeforeForce, new SizeBac(status.LastLevelBeforeForce), "lsbf", Note.Note.NoteBac.None, false),

                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.TimerDisableLive, new SizeBac(status.TimerDisableLive), "td", Note.Note.NoteBac.None, false),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.TimerRefreshLive, new SizeBac(status.TimerRefreshLive), "tr", Note.Note.NoteBac.None, false),
            };
        }
        
        /// <summary>
        /// The same pattern runs through the feature status helpers below: State is an Int carrying
        /// the feature's state note, and the other live values are Floats with no note, all gated
        /// by the feature's flag.
        /// </summary>
        private static IList<BacnetInfoObject> GetEnergySaveStatus(SmartLightEnergySaveStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightEsStates, !_energySave),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Timer, new SizeBac(status.Timer), "t", Note.Note.NoteBac.None, !_energySave)
            };
        }
        
        /// <summary>
        /// Room and outdoor light status use the same keys s, don, doff and l; only the status
        /// type, the note and the gating flag differ.
        /// </summary>
        private static IList<BacnetInfoObject> GetRoomLightStatus(SmartLightRoomLightStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightRoomStates, !_roomLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayOnLive, new SizeBac(status.DelayOnLive), "don", Note.Note.NoteBac.None, !_roomLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayOffLive, new SizeBac(status.DelayOffLive), "doff", Note.Note.NoteBac.None, !_roomLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Lux, new SizeBac(status.Lux), "l", Note.Note.NoteBac.None, !_roomLight)
            };
        }
        
        /// <summary>
        /// Occupancy exposes only a live off delay besides its state, while room and outdoor light
        /// also expose an on delay and a lux value.
        /// </summary>
        private static IList<BacnetInfoObject> GetRoomOccupancyStatus(SmartLightRoomOccupancyStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightOccupancyStates, !_roomOccupancy),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayOffLive, new SizeBac(status.DelayOffLive), "doff", Note.Note.NoteBac.None, !_roomOccupancy)
            };
        }
        
        /// <summary>
        /// The same four points as the room-light status, gated by the outdoor flag.
        /// </summary>
        private static IList<BacnetInfoObject> GetOutdoorLightStatus(SmartLightOutdoorLightStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightOutdoorStates, !_outdoorLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayOnLive, new SizeBac(status.DelayOnLive), "don", Note.Note.NoteBac.None, !_outdoorLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayOffLive, new SizeBac(status.DelayOffLive), "doff", Note.Note.NoteBac.None, !_outdoorLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Lux, new SizeBac(status.Lux), "l", Note.Note.NoteBac.None, !_outdoorLight)
            };
        }

        /// <summary>
        /// Most points follow _lux, but Level1 follows _slave1 and Level2 follows _slave2. With
        /// CtrlLux and only Flag06 set, l1 gets false and l2 gets true. Level is keyed "lc" and
        /// TimerManualLive "td", the same key the general and colour status use for their disable
        /// timers.
        /// </summary>
        private static IList<BacnetInfoObject> GetCtrlLuxStatus(CtrlLuxStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightLuxStates, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.LuxTarget, new SizeBac(status.LuxTarget), "lt", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.LuxEstimated, new SizeBac(status.LuxEstimated), "le", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Level, new SizeBac(status.Level), "lc", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Level1, new SizeBac(status.Level1), "l1", Note.Note.NoteBac.None, !_slave1),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Level2, new SizeBac(status.Level2), "l2", Note.Note.NoteBac.None, !_slave2),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.TimerManualLive, new SizeBac(status.TimerManualLive), "td", Note.Note.NoteBac.None, !_lux),
            };
        }
        
        /// <summary>
        /// All five colour-temperature status points are gated by the Tc bit.
        /// </summary>
        private static IList<BacnetInfoObject> GetTcStatus(TableTcStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightTcStates, !_color)
                ,Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Tc, new SizeBac(status.Tc), "tc", Note.Note.NoteBac.None, !_color),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.TcAuto, new SizeBac(status.TcAuto), "tca", Note.Note.NoteBac.None, !_color),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.TcManual, new SizeBac(status.TcManual), "tcm", Note.Note.NoteBac.None, !_color),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.TimerDisableLive, new SizeBac(status.TimerDisableLive), "td", Note.Note.NoteBac.None, !_color)
            };
        }
        
        /// <summary>
        /// Sequences A and B share the SmartLightSequenceStatus type, the note and the keys s, p,
        /// ps and t. The two helpers differ only in which flag gates them.
        /// </summary>
        private static IList<BacnetInfoObject> GetSequenceAStatus(SmartLightSequenceStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightSequenceStates, !_sequenceA),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Step, new SizeBac(status.Step), "p", Note.Note.NoteBac.None, !_sequenceA),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Steps, new SizeBac(status.Steps), "ps", Note.Note.NoteBac.None, !_sequenceA),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayLive, new SizeBac(status.DelayLive), "t", Note.Note.NoteBac.None, !_sequenceA)
            };
        }
        
        /// <summary>
        /// Same list as the sequence A helper, read against _sequenceB.
        /// </summary>
        private static IList<BacnetInfoObject> GetSequenceBStatus(SmartLightSequenceStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Int, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxSmartLightSequenceStates, !_sequenceB),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Step, new SizeBac(status.Step), "p", Note.Note.NoteBac.None, !_sequenceB),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.Steps, new SizeBac(status.Steps), "ps", Note.Note.NoteBac.None, !_sequenceB),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Float, status, status.DelayLive, new SizeBac(status.DelayLive), "t", Note.Note.NoteBac.None, !_sequenceB)
            };
        }
        
        /// <summary>
        /// The command always gets false, and each optional argument follows the feature it drives.
        /// Scene and level need dimming, lux needs lux control, Tc needs colour, and the
        /// energy-save reload needs energy save. The command is Enumerated with a note, while the
        /// arguments are plain Values.
        /// </summary>
        private static IList<BacnetInfoObject> GetBasicAction(SmartLightActionSimple action)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionBasicCmd, new SizeBac(action.ActionBasicCmd), "ab", Note.Note.NoteBac.FxSmartLightBasicAction, false),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionBasicScene, new SizeBac(action.ActionBasicScene), "asc", Note.Note.NoteBac.FxSmartLightBasicActionScenes, !_dimmer),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, action, action.ActionBasicLevel, new SizeBac(action.ActionBasicLevel), "adl", Note.Note.NoteBac.None, !_dimmer),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, action, action.ActionBasicLux, new SizeBac(action.ActionBasicLux), "adx", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, action, action.ActionBasicTc, new SizeBac(action.ActionBasicTc), "adt", Note.Note.NoteBac.None, !_color),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, action, action.ActionBasicReloadEs, new SizeBac(action.ActionBasicReloadEs), "are", Note.Note.NoteBac.None, !_energySave)
            };
        }
        
        /// <summary>
        /// A single enumerated command that always gets false.
        /// </summary>
        private static IList<BacnetInfoObject> GetDigitalAutomationAction(SmartLightActionSimple action)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionDigitalAutomationCmd, new SizeBac(action.ActionDigitalAutomationCmd), "ada", Note.Note.NoteBac.FxSmartLightDigitalAction, false)
            };
        }
        
        /// <summary>
        /// Both points always get false. The disable flags point is a Value that still carries a
        /// note, unlike the other action arguments.
        /// </summary>
        private static IList<BacnetInfoObject> GetDisableAction(SmartLightActionSimple action)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionDisableCmd, new SizeBac(action.ActionDisableCmd), "ad", Note.Note.NoteBac.FxSmartLightDisableAction, false),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, action, action.ActionDisableFlags, new SizeBac(action.ActionDisableFlags), "df", Note.Note.NoteBac.FxSmartLightDisableFlags, false),
            };
        }
        
        /// <summary>
        /// Command and value both need dimming, matching the group's own gate in BuildMap.
        /// </summary>
        private static IList<BacnetInfoObject> GetSetAction(SmartLightActionSimple action)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionSetCmd, new SizeBac(action.ActionSetCmd), "sc", Note.Note.NoteBac.FxSmartLightSetAction, !_dimmer),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, action, action.ActionSetValue, new SizeBac(action.ActionSetValue), "sv", Note.Note.NoteBac.None, !_dimmer),
            };
        }
        
        /// <summary>
        /// A single enumerated mode, gated by lux control like its group.
        /// </summary>
        private static IList<BacnetInfoObject> GetConstantModeAction(SmartLightActionSimple action)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionConstantMode, new SizeBac(action.ActionConstantMode), "amc", Note.Note.NoteBac.FxSmartLightConstantModeAction, !_lux),
            };
        }
        
        /// <summary>
        /// A single enumerated mode, gated by colour like its group.
        /// </summary>
        private static IList<BacnetInfoObject> GetTcModeAction(SmartLightActionSimple action)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Enumerated, action, action.ActionTcMode, new SizeBac(action.ActionTcMode), "amt", Note.Note.NoteBac.FxSmartLightTcModeAction, !_color),
            };
        }
        
        /// <summary>
        /// The list is filled in steps, but the order is the same, so level, lux and Tc still take
        /// three consecutive indices. Example: a dimmer with colour but no lux control gets false
        /// for level and Tc and true for lux.
        /// </summary>
        private static IList<BacnetInfoObject> GetSceneParameter(SmartLightScene scene)
        {
            List<BacnetInfoObject> list = new()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, scene, scene.Level, new SizeBac(scene.Level), "le", Note.Note.NoteBac.None, !_dimmer),
            };
            // Hidden when the controller is on/off only or has no lux control. The point shows
            // only if both are on.
            list.Add(Map.GetBacnetObjetFromOpt(_index++, Obj.Value, scene, scene.Lux, new SizeBac(scene.Lux), "lu", Note.Note.NoteBac.None, !_dimmer || !_lux));
            // Hidden when there is no colour temperature or no dimming. The point shows only if
            // both are on.
            list.Add(Map.GetBacnetObjetFromOpt(_index++, Obj.Value, scene, scene.Tc, new SizeBac(scene.Tc), "tc", Note.Note.NoteBac.None, !_color || !_dimmer));

            return list;
        }

        /// <summary>
        /// A single energy-save timer, keyed "te".
        /// </summary>
        private static IList<BacnetInfoObject> GetEnergySaveParameter(SmartLightEnergySave p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.Timer, new SizeBac(p.Timer), "te", Note.Note.NoteBac.None, !_energySave),
            };
        }
        
        /// <summary>
        /// The occupancy delay and its ReloadEs value, both gated by occupancy.
        /// </summary>
        private static IList<BacnetInfoObject> GetRoomOccupancyParameter(SmartLightOccupancy p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.Delay, new SizeBac(p.Delay), "d", Note.Note.NoteBac.None, !_roomOccupancy),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.ReloadEs, new SizeBac(p.ReloadEs), "res", Note.Note.NoteBac.None, !_roomOccupancy),
            };
        }
        
        /// <summary>
        /// SpOn, SpOff, DelayOn and DelayOff, all under the room-light flag. The outdoor helper
        /// uses the same four keys under its own flag.
        /// </summary>
        private static IList<BacnetInfoObject> GetRoomLightParameter(SmartLightRoomLight p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.SpOn, new SizeBac(p.SpOn), "son", Note.Note.NoteBac.None, !_roomLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.SpOff, new SizeBac(p.SpOff), "soff", Note.Note.NoteBac.None, !_roomLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.DelayOn, new SizeBac(p.DelayOn), "don", Note.Note.NoteBac.None, !_roomLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.DelayOff, new SizeBac(p.DelayOff), "doff", Note.Note.NoteBac.None, !_roomLight),
            };
        }
        
        private static IList<BacnetInfoObject> GetOutdoorLightParameter(SmartLightOutdoorLight p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.SpOn, new SizeBac(p.SpOn), "son", Note.Note.NoteBac.None, !_outdoorLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.SpOff, new SizeBac(p.SpOff), "soff", Note.Note.NoteBac.None, !_outdoorLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.DelayOn, new SizeBac(p.DelayOn), "don", Note.Note.NoteBac.None, !_outdoorLight),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.DelayOff, new SizeBac(p.DelayOff), "doff", Note.Note.NoteBac.None, !_outdoorLight),
            };
        }
        
        /// <summary>
        /// A single ReloadEs value gated by the corridor flag.
        /// </summary>
        private static IList<BacnetInfoObject> GetCorridorLightParameter(SmartLightCorridorLight p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.ReloadEs, new SizeBac(p.ReloadEs), "res", Note.Note.NoteBac.None, !_corridorLight),
            };
        }
        
        /// <summary>
        /// Top, MasterMin and SlaveMin1 follow _slave1 and SlaveMin2 follows _slave2, not _lux,
        /// while the last four follow _lux. Example: with Flag07 set and CtrlLux clear, the first
        /// four get false and the last four get true.
        /// </summary>
        private static IList<BacnetInfoObject> GetCtrlLuxParameter(CtrlLux p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.Top, new SizeBac(p.Top), "t", Note.Note.NoteBac.None, !_slave1),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.MasterMin, new SizeBac(p.MasterMin), "m", Note.Note.NoteBac.None, !_slave1),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.SlaveMin1, new SizeBac(p.SlaveMin1), "s1", Note.Note.NoteBac.None, !_slave1),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.SlaveMin2, new SizeBac(p.SlaveMin2), "s2", Note.Note.NoteBac.None, !_slave2),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.DayLightK, new SizeBac(p.DayLightK), "k", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.FailState, new SizeBac(p.FailState), "fs", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.TimerManual, new SizeBac(p.TimerManual), "tm", Note.Note.NoteBac.None, !_lux),
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.DisableManualWhenOff, new SizeBac(p.DisableManualWhenOff), "dm", Note.Note.NoteBac.None, !_lux),
            };
        }
        
        /// <summary>
        /// A single disable timer under the colour flag.
        /// </summary>
        private static IList<BacnetInfoObject> GetTableTcParameter(TableTc p)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.Value, p, p.TimerDisable, new SizeBac(p.TimerDisable), "td", Note.Note.NoteBac.None, !_color),
            };
        }

        /// <summary>
        /// Looks up the gateway singleton on each access. The full namespace is needed because
        /// inside this class the simple name GatewayBacnet binds to this property, not to the type.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;

    }
}
