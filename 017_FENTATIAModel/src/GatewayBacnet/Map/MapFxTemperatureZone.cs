/*
 * Builds the BACnet view of one temperature-zone function: a provider node plus a parent object
 * for each status and parameter group, each carrying a list of child objects. BuildMap decodes the
 * zone's configuration bit field once into booleans. These booleans decide the hidden flag passed
 * as the last argument of every parent and child object. The static index field is the only shared
 * state: BuildMap resets it, and it and each GetRegister helper advance it, so objects are
 * numbered without gaps in the order their arguments are evaluated. The node reaches the gateway
 * singleton only after all its objects are attached.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxTemperatureZone
    {
        /// <summary>
        /// Running object number for the zone being mapped. BuildMap and every helper read and bump
        /// this one field, so mapping two zones at the same time would interleave their numbers;
        /// calls must run one after another.
        /// </summary>
        private static int index;

        /// <summary>
        /// Maps a single function and is a no-op for any other function type. The index sequence
        /// depends on the exact order of the AddBacnetObject calls below, so reordering them
        /// renumbers every following object.
        /// </summary>
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            // Returns before resetting index, so a non-matching function leaves the counter and
            // the gateway untouched.
            if (fb is not FnTemperatureZone e) return;
            // Restarting at zero makes each zone's numbering independent of any zone mapped before
            // it.
            index = 0;
            // All the feature booleans below come from this single value; nothing re-reads
            // ConfigFlags later in the method.
            TemperatureZoneEnum.ConfigFlagsBit conf = (TemperatureZoneEnum.ConfigFlagsBit)e.ConfigFlags.Content.Value;

            // Heating
            bool isHeating = TemperatureZoneEnum.GetIsHeating((int)conf);
            // Each heating sub-feature also requires isHeating, so with heating off every heat
            // group is hidden even if its own bit is set.
            bool isHeatingAntiFreeze = isHeating && conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HeatingAntiFreeze);
            bool isHeatingSafeMode = isHeating && conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HeatingSafeMode);
            // GetSetPointsHeating is compared as a count of extra stages: a result of 1 makes this
            // true and the next false, so S1 and S2 are shown and S3 hidden; 0 shows only S1; 2 or
            // more shows all three.
            bool isHeating2Stages = isHeating && TemperatureZoneEnum.GetSetPointsHeating((int)conf) >= 1;
            bool isHeating3Stages = isHeating && TemperatureZoneEnum.GetSetPointsHeating((int)conf) >= 2;
            bool isHeatingFanSection = isHeating && conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HeatingFanSection);

            // Cool
            bool isCooling = TemperatureZoneEnum.GetIsCooling((int)conf);
            bool isCoolingAntiFreeze = isCooling && conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HeatingAntiFreeze);
            bool isCoolingSafeMode = isCooling && conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HeatingSafeMode);
            bool isCooling2Stages = isCooling && TemperatureZoneEnum.GetSetPointsCooling((int)conf) >= 1;
            bool isCooling3Stages = isCooling && TemperatureZoneEnum.GetSetPointsCooling((int)conf) >= 2;

            // Status
            bool isOutdoor = conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.OutdoorProbe);
            bool isHumidity = conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HumidityProbe);
            bool isCo2 = conf.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Co2Probe);

            // The node takes index 0; every object added below gets 1 or higher.
            var node = new BacnetInfoProvider();
            node.Index = index++;
            node.NodeType = BacEnum.NodeType.Function;
            node.Element = e.RawFunction;
            node.Id = e.RawFunction.UId;
            node.ParId = e.RawFunction.ParentMod.UId;
            node.Name = e.RawFunction.Name;
            node.Path = e.RawFunction.Path;
            // Runs after Id, ParId, Name and Path are set and before any object is added to the
            // node.
            Map.RecoveryBacnetObjectUserData(node);

            // Arguments are evaluated left to right, so the parent's index++ runs before
            // GetRegisterStatus advances the counter: the Status parent gets 1 and its seven
            // children get 2 to 8, and the Action parent then gets 9 with its fourteen children at
            // 10 to 23.
            Map.AddBacnetObject(index++, node, e.RawFunction, e.Status, GetRegisterStatus(e.Status, isOutdoor, isHumidity, isCo2), false);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.Action, GetRegisterAction(e.Action), false);
            // From here on, each group's parent and children get the same hidden condition, so a
            // disabled feature hides the whole group rather than only its parent.
            Map.AddBacnetObject(index++, node, e.RawFunction, e.HeatControlStatus, GetRegisterControlStatus(e.HeatControlStatus, !isHeating), !isHeating);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.HeatAuxStatus, GetRegisterAuxStatus(e.HeatAuxStatus, !isHeatingAntiFreeze), !isHeatingAntiFreeze);
            // Fan-coil status and parameters follow isHeatingSafeMode; the fan-section bit only
            // reaches the AntiFreeze entry of the heat control parameters.
            Map.AddBacnetObject(index++, node, e.RawFunction, e.HeatFanCoilStatus, GetRegisterFanCoilStatus(e.HeatFanCoilStatus, !isHeatingSafeMode), !isHeatingSafeMode);
            // Each setpoint group is gated by its own stage boolean, so with one extra heating
            // stage S1 and S2 are visible and S3 is hidden.
            Map.AddBacnetObject(index++, node, e.RawFunction, e.SpHeatingS1, GetRegisterSetpoint(e.SpHeatingS1, !isHeating), !isHeating);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.SpHeatingS2, GetRegisterSetpoint(e.SpHeatingS2, !isHeating2Stages), !isHeating2Stages);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.SpHeatingS3, GetRegisterSetpoint(e.SpHeatingS3, !isHeating3Stages), !isHeating3Stages);
            // The parent is hidden only when heating is off. Inside it, the AntiFreeze entry gets
            // !isHeatingFanSection in its hidden slot instead of !isHeating.
            Map.AddBacnetObject(index++, node, e.RawFunction, e.HeatControlParameters, GetRegisterControl(e.HeatControlParameters, !isHeating, !isHeatingFanSection), !isHeating);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.HeatAuxParameters, GetRegisterAuxiliary(e.HeatAuxParameters, !isHeatingAntiFreeze), !isHeatingAntiFreeze);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.HeatFanCoilParameters, GetRegisterFanCoil(e.HeatFanCoilParameters, !isHeatingSafeMode), !isHeatingSafeMode);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.CoolControlStatus, GetRegisterControlStatus(e.CoolControlStatus, !isCooling), !isCooling);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.CoolAuxStatus, GetRegisterAuxStatus(e.CoolAuxStatus, !isCoolingAntiFreeze), !isCoolingAntiFreeze);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.CoolFanCoilStatus, GetRegisterFanCoilStatus(e.CoolFanCoilStatus, !isCoolingSafeMode), !isCoolingSafeMode);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.SpCoolingS1, GetRegisterSetpoint(e.SpCoolingS1, !isCooling), !isCooling);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.SpCoolingS2, GetRegisterSetpoint(e.SpCoolingS2, !isCooling2Stages), !isCooling2Stages);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.SpCoolingS3, GetRegisterSetpoint(e.SpCoolingS3, !isCooling3Stages), !isCooling3Stages);
            // Passing true puts true into the AntiFreeze entry's hidden slot for cooling, whatever
            // the configuration.
            Map.AddBacnetObject(index++, node, e.RawFunction, e.CoolControlParameters, GetRegisterControl(e.CoolControlParameters, !isCooling, true), !isCooling);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.CoolAuxParameters, GetRegisterAuxiliary(e.CoolAuxParameters, !isCoolingAntiFreeze), !isCoolingAntiFreeze);
            Map.AddBacnetObject(index++, node, e.RawFunction, e.CoolFanCoilParameters, GetRegisterFanCoil(e.CoolFanCoilParameters, !isCoolingSafeMode), !isCoolingSafeMode);
            // A standalone analog value with no child list, built through an overload that takes
            // the object type directly; it is never hidden.
            Map.AddBacnetObject(index++, BacEnum.Obj.AnalogValue, node, e.RawFunction, e.TimerDisable, new SizeBac(e.TimerDisable.Content), Note.Note.NoteBac.None, false);

            // Registered last, so the gateway receives the node with every object and index
            // already assigned.
            GatewayBacnet.AddBacnetProvider(node);
        }

        #region IPV Init
        /// <summary>
        /// Room temperature and the timer are always visible; outdoor temperature, humidity and CO2
        /// are hidden when their probe bit is clear. The seven list entries take consecutive
        /// indices in the order written, because collection initializers evaluate in sequence.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(TemperatureZoneStatus s, bool isOutdoor, bool isHumidity, bool isCo2)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateIn, s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxTemperatureZoneState, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.BinaryInput, s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxTemperatureZoneFlag, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, s, s.Troom, new SizeBac(s.Troom), "tr", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, s, s.Toutdoor, new SizeBac(s.Toutdoor), "to", Note.Note.NoteBac.None, !isOutdoor),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, s, s.Humidity, new SizeBac(s.Humidity), "h", Note.Note.NoteBac.None, !isHumidity),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, s, s.Co2, new SizeBac(s.Co2), "c", Note.Note.NoteBac.None, !isCo2),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, s, s.TimerDisableLive, new SizeBac(s.TimerDisableLive), "td", Note.Note.NoteBac.None, false),
            };
        }

        /// <summary>
        /// Every entry is passed false, so the action group stays fully visible even when heating
        /// or cooling is disabled. It contributes fourteen indices per call.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterAction(TemperatureZoneAction s)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.Action, new SizeBac(s.Action), "val", Note.Note.NoteBac.FxTemperatureZoneAction, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, s, s.Disable, new SizeBac(s.Disable), "d", Note.Note.NoteBac.FxTemperatureZoneDisable, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, s, s.HeatingSpSel, new SizeBac(s.HeatingSpSel), "hs", Note.Note.NoteBac.FxTemperatureZoneSpSel, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.HeatingS1, new SizeBac(s.HeatingS1), "hs1", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.HeatingS2, new SizeBac(s.HeatingS2), "hs2", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.HeatingS3, new SizeBac(s.HeatingS3), "hs3", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.HeatingOffset, new SizeBac(s.HeatingOffset), "ho", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, s, s.HeatingFanSpeedMode, new SizeBac(s.HeatingFanSpeedMode), "hf", Note.Note.NoteBac.FxTemperatureZoneFanMode, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, s, s.CoolingSpSel, new SizeBac(s.CoolingSpSel), "cs", Note.Note.NoteBac.FxTemperatureZoneSpSel, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.CoolingS1, new SizeBac(s.CoolingS1), "cs1", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.CoolingS2, new SizeBac(s.CoolingS2), "cs2", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.CoolingS3, new SizeBac(s.CoolingS3), "cs3", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateValue, s, s.CoolingOffset, new SizeBac(s.CoolingOffset), "co", Note.Note.NoteBac.None, false),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, s, s.CoolingFanSpeedMode, new SizeBac(s.CoolingFanSpeedMode), "cf", Note.Note.NoteBac.FxTemperatureZoneFanMode, false),
            };
        }

        /// <summary>
        /// Shared by heating and cooling; the caller's isNotVisible hides all eight entries
        /// together.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterControlStatus(ControlStatus status, bool isNotVisible)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateIn, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxTemperatureZoneCntrlState, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.BinaryInput, status, status.Flags, new SizeBac(status.Flags), "f", Note.Note.NoteBac.FxTemperatureZoneCntrlFlag, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateIn, status, status.StateSp, new SizeBac(status.StateSp), "ssp", Note.Note.NoteBac.FxTemperatureZoneStateSp, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.Temperature, new SizeBac(status.Temperature), "tem", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.Sp, new SizeBac(status.Sp), "sp", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.Pid, new SizeBac(status.Pid), "pid", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.SafeTimerOnLive, new SizeBac(status.SafeTimerOnLive), "son", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.SafeTimerOffLive, new SizeBac(status.SafeTimerOffLive), "soff", Note.Note.NoteBac.None, isNotVisible),
            };
        }

        /// <summary>
        /// Three entries, all hidden together when the matching antifreeze boolean is false.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterAuxStatus(AuxiliaryStatus status, bool isNotVisible)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateIn, status, status.AuxState, new SizeBac(status.AuxState), "as", Note.Note.NoteBac.FxTemperatureZoneAuxState, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.AuxDelayLive, new SizeBac(status.AuxDelayLive), "ad", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.AuxTemp, new SizeBac(status.AuxTemp), "at", Note.Note.NoteBac.None, isNotVisible),
            };
        }

        /// <summary>
        /// Four entries hidden as one unit; the mode entry reuses the same note value as the fan
        /// speed mode entries of the action group.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterFanCoilStatus(FanCoilStatus status, bool isNotVisible)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateIn, status, status.FanCoilMode, new SizeBac(status.FanCoilMode), "fm", Note.Note.NoteBac.FxTemperatureZoneFanMode, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateIn, status, status.FanCoilState, new SizeBac(status.FanCoilState), "fs", Note.Note.NoteBac.FxTemperatureZoneFanState, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.FanCoilAnalog, new SizeBac(status.FanCoilAnalog), "fa", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInput, status, status.FanCoilDelayLive, new SizeBac(status.FanCoilDelayLive), "fd", Note.Note.NoteBac.None, isNotVisible),
            };
        }

        /// <summary>
        /// Called once per stage; its four entries (current, min, max and dead values) share the
        /// stage's visibility.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterSetpoint(SetPointParameters sp, bool isNotVisible)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, sp, sp.SpCur, new SizeBac(sp.SpCur), "c", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, sp, sp.SpMin, new SizeBac(sp.SpMin), "min", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, sp, sp.SpMax, new SizeBac(sp.SpMax), "max", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, sp, sp.SpDead, new SizeBac(sp.SpDead), "d", Note.Note.NoteBac.None, isNotVisible),
            };
        }

        /// <summary>
        /// Fifteen entries. The first fourteen share isNotVisible, and the last one gets
        /// isAntifreeze in the same slot, so it can be hidden or shown independently of the rest.
        /// Heating passes !isHeatingFanSection here and cooling passes true.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterControl(ControlParameters cp, bool isNotVisible, bool isAntifreeze)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, cp, cp.ControlMode, new SizeBac(cp.ControlMode), "m", Note.Note.NoteBac.FxTemperatureZoneCntrlMode, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.UpdateTime, new SizeBac(cp.UpdateTime), "ut", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.CompHys, new SizeBac(cp.CompHys), "hy", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidB, new SizeBac(cp.PidB), "pb", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidP, new SizeBac(cp.PidP), "pp", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidI, new SizeBac(cp.PidI), "pi", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidMaxI, new SizeBac(cp.PidMaxI), "pim", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidD, new SizeBac(cp.PidD), "pd", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidOutMin, new SizeBac(cp.PidOutMin), "min", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidOutMax, new SizeBac(cp.PidOutMax), "max", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.PidOutDef, new SizeBac(cp.PidOutDef), "def", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, cp, cp.SafeMode, new SizeBac(cp.SafeMode), "sm", Note.Note.NoteBac.FxTemperatureZoneSafeMode, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.SafeTimerOn, new SizeBac(cp.SafeTimerOn), "son", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.SafeTimerOff, new SizeBac(cp.SafeTimerOff), "soff", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, cp, cp.AntiFreeze, new SizeBac(cp.AntiFreeze), "af", Note.Note.NoteBac.None, isAntifreeze),
            };
        }

        /// <summary>
        /// Seven entries: four analog thresholds and timing values, then three multi-state actions
        /// that share one note value.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterAuxiliary(AuxiliaryParameters au, bool isNotVisible)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, au, au.AuxHigh, new SizeBac(au.AuxHigh), "hi", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, au, au.AuxLow, new SizeBac(au.AuxLow), "lo", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, au, au.AuxHys, new SizeBac(au.AuxHys), "hy", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, au, au.AuxDelay, new SizeBac(au.AuxDelay), "de", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, au, au.AuxOn, new SizeBac(au.AuxOn), "ahi", Note.Note.NoteBac.FxTemperatureZoneAuxAction, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, au, au.AuxOff, new SizeBac(au.AuxOff), "alo", Note.Note.NoteBac.FxTemperatureZoneAuxAction, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, au, au.AuxNull, new SizeBac(au.AuxNull), "anu", Note.Note.NoteBac.FxTemperatureZoneAuxAction, isNotVisible),
            };
        }

        /// <summary>
        /// Five entries hidden as one unit: the speed count followed by three speed offsets and a
        /// delay.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterFanCoil(FanCoilParameters fc, bool isNotVisible)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.MultiStateOut, fc, fc.SpeedNumber, new SizeBac(fc.SpeedNumber), "n", Note.Note.NoteBac.FxTemperatureZoneFanSpeedNumber, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, fc, fc.SpeedOffset1, new SizeBac(fc.SpeedOffset1), "s1", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, fc, fc.SpeedOffset2, new SizeBac(fc.SpeedOffset2), "s2", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, fc, fc.SpeedOffset3, new SizeBac(fc.SpeedOffset3), "s3", Note.Note.NoteBac.None, isNotVisible),
                 Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValue, fc, fc.FanCoilDelay, new SizeBac(fc.FanCoilDelay), "de", Note.Note.NoteBac.None, isNotVisible),
            };
        }
        #endregion

        /// <summary>
        /// Reads the singleton Instance on each access rather than caching it, so BuildMap uses
        /// whatever instance is current when it registers the node.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
