/*
 * Builds the Modbus register map for a temperature zone function and registers it with the
 * gateway. BuildMap reads the zone's configuration flags once and derives which heating, cooling
 * and sensor blocks are enabled. It then creates one provider and attaches the zone's option
 * objects to it in a fixed order. Each object gets a register list from one of the private
 * helpers. The helpers and BuildMap share the static index counter, so every provider, object and
 * register gets the next number in one running sequence.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.Model.GatewayModbus;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;

namespace FENTATIA.Model.GatewayModbus.Map
{
    /// <summary>
    /// Stateless apart from the shared index counter; each BuildMap call restarts numbering at zero
    /// for the zone it maps.
    /// </summary>
    public static class MapFxTemperatureZone
    {
        /// <summary>
        /// Running sequence number shared by BuildMap and every GetRegister helper. Each helper
        /// consumes one value per register with index++, so numbering is correct only while
        /// BuildMap and its helpers run one after another on this field.
        /// </summary>
        private static int index;
        
        /// <summary>
        /// Accepts any function and maps it only when it is a FnTemperatureZone. Visibility of
        /// every block is decided here from ConfigFlags and passed down, so the helpers never read
        /// the configuration themselves.
        /// </summary>
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            // A function of any other type gives null here, which makes the method return before
            // index is reset, before any provider is created and before anything is registered
            // with the gateway.
            var f = fb as FnTemperatureZone;
            
            if (f == null)
            {
                return;
            }
            
            // Reset per zone, so the provider always takes index 0 and its objects and registers
            // follow from 1 upward.
            index = 0;
            // The raw flag value is cast straight to the enum, so bits without a named member are
            // kept and still reach the GetIsHeating, GetIsCooling and GetSetPoints helpers through
            // the int casts below.
            TemperatureZoneEnum.ConfigFlagsBit flagsBit = (TemperatureZoneEnum.ConfigFlagsBit)f.ConfigFlags.Content.Value;
            
            // Every heating sub-flag below is ANDed with isHeating, so a zone with heating off
            // hides all heating blocks whatever its other bits say.
            var isHeating = TemperatureZoneEnum.GetIsHeating((int)flagsBit);
            var isHeatDynamic = isHeating && flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnHeatDynSp);
            var isHeatAntifreeze = isHeating && flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnHeatAntifreeze);
            // The set point count gates the extra heating set points. S1 follows isHeating alone,
            // S2 needs a count of at least 1 and S3 a count of at least 2. A count of 1 therefore
            // shows S1 and S2 and hides S3; a count of 0 shows only S1.
            var isHeatSpCurS2 = isHeating && TemperatureZoneEnum.GetSetPointsHeating((int)flagsBit) >= 1;
            var isHeatSpCurS3 = isHeating && TemperatureZoneEnum.GetSetPointsHeating((int)flagsBit) >= 2;
            // Consumed only by GetRegisterControl for heating, where it decides whether the
            // AntiFreeze register is hidden.
            var isHeatRangeMes = isHeating && flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnHeatRangeMes);

            // Cooling flags are gated by isCooling in the same way, so cooling off hides every
            // cooling block.
            var isCooling = TemperatureZoneEnum.GetIsCooling((int)flagsBit);
            var isCoolDynamic = isCooling && flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnHeatDynSp);
            var isCoolAntifreeze = isCooling && flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnHeatAntifreeze);
            var isCoolSpCurS2 = isCooling && TemperatureZoneEnum.GetSetPointsCooling((int)flagsBit) >= 1;
            var isCoolSpCurS3 = isCooling && TemperatureZoneEnum.GetSetPointsCooling((int)flagsBit) >= 2;

            // Sensor flags are not tied to heating or cooling. They only hide the matching outdoor
            // temperature, humidity and CO2 registers in the status list.
            var isToutdoorEn = flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnToutdoor);
            var isHumidityEn = flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnHumidity);
            var isCo2En = flagsBit.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.EnCo2);

            // The provider takes index 0, and the counter moves to 1 before the first object is
            // added.
            var modbusInfoProvider = new ModbusInfoProvider
                {
                    Index = index++,
                    NodeType = NodeType.Ut,
                    Element = f.RawFunction,
                    Id = f.RawFunction.UId,
                    ParId = f.RawFunction.ParentMod.UId,
                    Name = f.RawFunction.Name,
                    Path = f.RawFunction.Path
                };

            // Runs on the provider once its identity fields are set and before any object is
            // attached to it.
            Map.RecoveryModbusObjectUserData(modbusInfoProvider);
            
            // Arguments are evaluated left to right, so the object takes its index before the
            // helper runs. Trace: the Status object takes 1, its seven registers take 2 to 8, and
            // the Action object on the next line starts at 9.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.Status, GetRegisterStatus(f.Status, isToutdoorEn, isHumidityEn, isCo2En));
            // Action is the only object built with the literal trailing arguments false and true
            // rather than a derived flag. Its fourteen registers take 10 to 23.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.Action, GetRegisterAction(f.Action), false, true);
            
            // Each heating object gets the same negated flag twice: once for its registers and
            // once for the object itself. Control status and set point S1 depend on heating alone,
            // aux blocks on the dynamic set point bit and fan coil blocks on the antifreeze bit.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.HeatControlStatus, GetRegisterControlStatus(f.HeatControlStatus, !isHeating), !isHeating);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.HeatAuxStatus, GetRegisterAuxStatus(f.HeatAuxStatus, !isHeatDynamic), !isHeatDynamic);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.HeatFanCoilStatus, GetRegisterFanCoilStatus(f.HeatFanCoilStatus, !isHeatAntifreeze), !isHeatAntifreeze);
            
            // Each set point object consumes one index and its four registers consume four more,
            // so every set point block uses five numbers whether or not it is hidden.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.SpHeatingS1, GetRegisterSetpoint(f.SpHeatingS1, !isHeating), !isHeating);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.SpHeatingS2, GetRegisterSetpoint(f.SpHeatingS2, !isHeatSpCurS2), !isHeatSpCurS2);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.SpHeatingS3, GetRegisterSetpoint(f.SpHeatingS3, !isHeatSpCurS3), !isHeatSpCurS3);
            
            // Heating passes !isHeatRangeMes as the third argument, so the AntiFreeze register
            // inside heating control parameters can be hidden even while heating is enabled.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.HeatControlParameters, GetRegisterControl(f.HeatControlParameters, !isHeating, !isHeatRangeMes), !isHeating);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.HeatAuxParameters, GetRegisterAuxiliary(f.HeatAuxParameters, !isHeatDynamic), !isHeatDynamic);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.HeatFanCoilParameters, GetRegisterFanCoil(f.HeatFanCoilParameters, !isHeatAntifreeze), !isHeatAntifreeze);

            // The cooling blocks mirror the heating order with the cooling flags. Hidden blocks
            // are still added and still consume indices, so register numbers do not shift when
            // flags change.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.CoolControlStatus, GetRegisterControlStatus(f.CoolControlStatus, !isCooling), !isCooling);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.CoolAuxStatus, GetRegisterAuxStatus(f.CoolAuxStatus, !isCoolDynamic), !isCoolDynamic);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.CoolFanCoilStatus, GetRegisterFanCoilStatus(f.CoolFanCoilStatus, !isCoolAntifreeze), !isCoolAntifreeze);
            
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.SpCoolingS1, GetRegisterSetpoint(f.SpCoolingS1, !isCooling), !isCooling);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.SpCoolingS2, GetRegisterSetpoint(f.SpCoolingS2, !isCoolSpCurS2), !isCoolSpCurS2);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.SpCoolingS3, GetRegisterSetpoint(f.SpCoolingS3, !isCoolSpCurS3), !isCoolSpCurS3);

            // Cooling passes true as the third argument, so its AntiFreeze register gets true as
            // its visibility argument whatever the cooling flags are.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.CoolControlParameters, GetRegisterControl(f.CoolControlParameters, !isCooling, true), !isCooling);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.CoolAuxParameters, GetRegisterAuxiliary(f.CoolAuxParameters, !isCoolDynamic), !isCoolDynamic);
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.CoolFanCoilParameters, GetRegisterFanCoil(f.CoolFanCoilParameters, !isCoolAntifreeze), !isCoolAntifreeze);
            
            // These last two objects are added with an access mode and a size or note directly
            // instead of a register list, and no visibility flag is derived for them from the
            // configuration.
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.TimerDisable, Fun.rw, new SizeDynamic(f.TimerDisable.Content));
            Map.AddModbusObject(index++, modbusInfoProvider, f.RawFunction, f.RtcLocal, Fun.rw, Note.Note.NoteEnum.None);

            // The provider is handed to the gateway only after every object has been attached. An
            // early return above means nothing is registered for that function.
            GatewayModbus.AddModbusProvider(modbusInfoProvider);
        }
        
        /// <summary>
        ///     Status
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterStatus(TemperatureZoneStatus status, bool isOutdoor, bool isHumidity, bool isCo2)
        {
            // Seven read-only registers in fixed order. State and Flags are forced to i16; the
            // other five take their size from their own option. Only outdoor temperature, humidity
            // and CO2 get a visibility argument, negated from the sensor flags; the other four
            // pass none.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.ro, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.ro, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneFlag),
                Map.GetRegisterFromOpt(index++, status, status.Troom, "tr", Fun.ro, new SizeDynamic(status.Troom)),
                Map.GetRegisterFromOpt(index++, status, status.Toutdoor, "to", Fun.ro, new SizeDynamic(status.Toutdoor), Note.Note.NoteEnum.None, !isOutdoor),
                Map.GetRegisterFromOpt(index++, status, status.Humidity, "h", Fun.ro, new SizeDynamic(status.Humidity), Note.Note.NoteEnum.None, !isHumidity),
                Map.GetRegisterFromOpt(index++, status, status.Co2, "c", Fun.ro, new SizeDynamic(status.Co2), Note.Note.NoteEnum.None, !isCo2),
                Map.GetRegisterFromOpt(index++, status, status.TimerDisableLive, "td", Fun.ro, new SizeDynamic(status.TimerDisableLive))
            };
        }
        
        /// <summary>
        ///     Action
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterAction(TemperatureZoneAction action)
        {
            // All fourteen registers are read-write. Action is forced to i8 and Disable to i16,
            // and the rest are sized from their options. Heating and cooling use the same layout:
            // selector, three set points, offset and fan speed mode. The selectors share one note,
            // and so do the two fan mode registers.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, action, action.Action, "val", Fun.rw, new SizeDynamic(DType.i8), Note.Note.NoteEnum.FxTemperatureZoneAction),
                Map.GetRegisterFromOpt(index++, action, action.Disable, "d", Fun.rw, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneDisable),
                Map.GetRegisterFromOpt(index++, action, action.HeatingSpSel, "hs", Fun.rw, new SizeDynamic(action.HeatingSpSel), Note.Note.NoteEnum.FxTemperatureZoneSpSel),
                Map.GetRegisterFromOpt(index++, action, action.HeatingS1, "hs1", Fun.rw, new SizeDynamic(action.HeatingS1)),
                Map.GetRegisterFromOpt(index++, action, action.HeatingS2, "hs2", Fun.rw, new SizeDynamic(action.HeatingS2)),
                Map.GetRegisterFromOpt(index++, action, action.HeatingS3, "hs3", Fun.rw, new SizeDynamic(action.HeatingS3)),
                Map.GetRegisterFromOpt(index++, action, action.HeatingOffset, "ho", Fun.rw, new SizeDynamic(action.HeatingOffset)),
                Map.GetRegisterFromOpt(index++, action, action.HeatingFanSpeedMode, "hf", Fun.rw, new SizeDynamic(action.HeatingFanSpeedMode), Note.Note.NoteEnum.FxTemperatureZoneFanMode),
                Map.GetRegisterFromOpt(index++, action, action.CoolingSpSel, "cs", Fun.rw, new SizeDynamic(action.CoolingSpSel), Note.Note.NoteEnum.FxTemperatureZoneSpSel),
                Map.GetRegisterFromOpt(index++, action, action.CoolingS1, "cs1", Fun.rw, new SizeDynamic(action.CoolingS1)),
                Map.GetRegisterFromOpt(index++, action, action.CoolingS2, "cs2", Fun.rw, new SizeDynamic(action.CoolingS2)),
                Map.GetRegisterFromOpt(index++, action, action.CoolingS3, "cs3", Fun.rw, new SizeDynamic(action.CoolingS3)),
                Map.GetRegisterFromOpt(index++, action, action.CoolingOffset, "co", Fun.rw, new SizeDynamic(action.CoolingOffset)),
                Map.GetRegisterFromOpt(index++, action, action.CoolingFanSpeedMode, "cf", Fun.rw, new SizeDynamic(action.CoolingFanSpeedMode), Note.Note.NoteEnum.FxTemperatureZoneFanMode),
            };
        }
        
        /// <summary>
        ///     Control Status
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterControlStatus(ControlStatus status, bool isNotVisible)
        {
            // Eight read-only registers, all hidden or shown together by isNotVisible. State and
            // Flags are forced to i16; the state set point, temperature, set point, PID output and
            // both live safety timers are sized from their options. Used for both heating and
            // cooling control status.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.ro, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneCntrlState, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.ro, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneCntrlFlag, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.StateSp, "ssp", Fun.ro, new SizeDynamic(status.StateSp), Note.Note.NoteEnum.FxTemperatureZoneStateSp, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.Temperature, "tem", Fun.ro, new SizeDynamic(status.Temperature), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.Sp, "sp", Fun.ro, new SizeDynamic(status.Sp), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.Pid, "pid", Fun.ro, new SizeDynamic(status.Pid), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.SafeTimerOnLive, "son", Fun.ro, new SizeDynamic(status.SafeTimerOnLive), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.SafeTimerOffLive, "soff", Fun.ro, new SizeDynamic(status.SafeTimerOffLive), Note.Note.NoteEnum.None, isNotVisible)
            };
        }
        
        /// <summary>
        ///     Auxiliary Status
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterAuxStatus(AuxiliaryStatus status, bool isNotVisible)
        {
            // Three read-only registers: state forced to i16, then live delay and temperature
            // sized from their options. All share the caller's visibility flag.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.AuxState, "as", Fun.ro, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneAuxState, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.AuxDelayLive, "ad", Fun.ro, new SizeDynamic(status.AuxDelayLive), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.AuxTemp, "at", Fun.ro, new SizeDynamic(status.AuxTemp), Note.Note.NoteEnum.None, isNotVisible)
            };
        }

        /// <summary>
        ///     Fan Coil Status
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterFanCoilStatus(FanCoilStatus status, bool isNotVisible)
        {
            // Four read-only registers sharing one visibility flag. Fan coil mode is forced to i16
            // and reuses the fan mode note that the action list uses for its speed mode registers.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.FanCoilMode, "fm", Fun.ro, new SizeDynamic(DType.i16), Note.Note.NoteEnum.FxTemperatureZoneFanMode, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.FanCoilState, "fs", Fun.ro, new SizeDynamic(status.FanCoilState), Note.Note.NoteEnum.FxTemperatureZoneFanState, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.FanCoilAnalog, "fa", Fun.ro, new SizeDynamic(status.FanCoilAnalog), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.FanCoilDelayLive, "fd", Fun.ro, new SizeDynamic(status.FanCoilDelayLive), Note.Note.NoteEnum.None, isNotVisible)
            };
        }
        
        /// <summary>
        ///     SetPoint | Heating S1, Heating S2, Heating S3, Cooling S1, Cooling S2, Cooling S3,
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterSetpoint(SetPointParameters sp, bool isNotVisible)
        {
            // Reused for all six set point blocks, so each block exposes the same four read-write
            // registers under the same short keys: current, minimum, maximum and dead band. All
            // follow the single visibility flag.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, sp, sp.SpCur, "c", Fun.rw, new SizeDynamic(sp.SpCur), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, sp, sp.SpMin, "min", Fun.rw, new SizeDynamic(sp.SpMin), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, sp, sp.SpMax, "max", Fun.rw, new SizeDynamic(sp.SpMax), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, sp, sp.SpDead, "d", Fun.rw, new SizeDynamic(sp.SpDead), Note.Note.NoteEnum.None, isNotVisible)
            };
        }
        
        /// <summary>
        ///     Control Parameters
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterControl(ControlParameters cp, bool isNotVisible, bool isAntifreeze)
        {
            // Fifteen read-write registers. The first fourteen follow isNotVisible, but
            // AntiFreeze, the last, takes isAntifreeze as its visibility argument. A caller can
            // therefore hide that register alone while the rest stay visible, or show it while the
            // rest are hidden.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, cp, cp.ControlMode, "m", Fun.rw, new SizeDynamic(cp.ControlMode), Note.Note.NoteEnum.FxTemperatureZoneCntrlMode, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.UpdateTime, "ut", Fun.rw, new SizeDynamic(cp.UpdateTime), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.CompHys, "hy", Fun.rw, new SizeDynamic(cp.CompHys), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidB, "pb", Fun.rw, new SizeDynamic(cp.PidB), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidP, "pp", Fun.rw, new SizeDynamic(cp.PidP), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidI, "pi", Fun.rw, new SizeDynamic(cp.PidI), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidMaxI, "pim", Fun.rw, new SizeDynamic(cp.PidMaxI), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidD, "pd", Fun.rw, new SizeDynamic(cp.PidD), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidOutMin, "min", Fun.rw, new SizeDynamic(cp.PidOutMin), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidOutMax, "max", Fun.rw, new SizeDynamic(cp.PidOutMax), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.PidOutDef, "def", Fun.rw, new SizeDynamic(cp.PidOutDef), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.SafeMode, "sm", Fun.rw, new SizeDynamic(cp.SafeMode), Note.Note.NoteEnum.FxTemperatureZoneSafeMode, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.SafeTimerOn, "son", Fun.rw, new SizeDynamic(cp.SafeTimerOn), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.SafeTimerOff, "soff", Fun.rw, new SizeDynamic(cp.SafeTimerOff), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, cp, cp.AntiFreeze, "af", Fun.rw, new SizeDynamic(cp.AntiFreeze), Note.Note.NoteEnum.None, isAntifreeze)
            };
        }
        
        /// <summary>
        ///     Auxiliary Parameters
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterAuxiliary(AuxiliaryParameters au, bool isNotVisible)
        {
            // Seven read-write registers: high and low thresholds, hysteresis and delay, then
            // three action registers. AuxOn, AuxOff and AuxNull share one note, and every register
            // follows the caller's visibility flag.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, au, au.AuxHigh, "hi", Fun.rw, new SizeDynamic(au.AuxHigh), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, au, au.AuxLow, "lo", Fun.rw, new SizeDynamic(au.AuxLow), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, au, au.AuxHys, "hy", Fun.rw, new SizeDynamic(au.AuxHys), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, au, au.AuxDelay, "de", Fun.rw, new SizeDynamic(au.AuxDelay), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, au, au.AuxOn, "ahi", Fun.rw, new SizeDynamic(au.AuxOn), Note.Note.NoteEnum.FxTemperatureZoneAuxAction, isNotVisible),
                Map.GetRegisterFromOpt(index++, au, au.AuxOff, "alo", Fun.rw, new SizeDynamic(au.AuxOff), Note.Note.NoteEnum.FxTemperatureZoneAuxAction, isNotVisible),
                Map.GetRegisterFromOpt(index++, au, au.AuxNull, "anu", Fun.rw, new SizeDynamic(au.AuxNull), Note.Note.NoteEnum.FxTemperatureZoneAuxAction, isNotVisible)
            };
        }
        
        /// <summary>
        ///     Fan Coil Parameters
        /// </summary>
        private static System.Collections.Generic.IList<ModbusInfoObject> GetRegisterFanCoil(FanCoilParameters fc, bool isNotVisible)
        {
            // Five read-write registers: speed count with its own note, three speed offsets and
            // the fan coil delay. All share one visibility flag, so the offsets are not hidden one
            // by one by speed count.
            return new System.Collections.Generic.List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, fc, fc.SpeedNumber, "n", Fun.rw, new SizeDynamic(fc.SpeedNumber), Note.Note.NoteEnum.FxTemperatureZoneFanSpeedNumber, isNotVisible),
                Map.GetRegisterFromOpt(index++, fc, fc.SpeedOffset1, "s1", Fun.rw, new SizeDynamic(fc.SpeedOffset1), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, fc, fc.SpeedOffset2, "s2", Fun.rw, new SizeDynamic(fc.SpeedOffset2), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, fc, fc.SpeedOffset3, "s3", Fun.rw, new SizeDynamic(fc.SpeedOffset3), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, fc, fc.FanCoilDelay, "de", Fun.rw, new SizeDynamic(fc.FanCoilDelay), Note.Note.NoteEnum.None, isNotVisible)
            };
        }
        
        
        /// <summary>
        /// Reads the gateway singleton on each access. BuildMap uses it once, at its very end.
        /// </summary>
        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
    }
}
