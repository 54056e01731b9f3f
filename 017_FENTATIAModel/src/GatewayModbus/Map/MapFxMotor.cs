/*
 * Builds the Modbus register map for a motor function and registers it with the gateway singleton.
 * BuildMap creates one provider node for the function. It then adds one object per group: general
 * status, the five automation statuses, the three action groups, settings, the disable timer and
 * the RTC. Each group's registers come from a private helper that returns a list. A static index
 * counter is reset at the start of BuildMap and advanced by every object and register, numbering
 * all entries in call order. Configuration flags are read once and decide the trailing boolean
 * passed for the tilt registers and for each automation group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind;
using FENTATIA.Model.GatewayModbus.Note;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;
using DType = FENTATIA.Model.GatewayModbus.RegEnum.DType;
using NodeType = FENTATIA.Model.GatewayModbus.RegEnum.NodeType;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxMotor
    {
        /// <summary>
        /// Running counter shared by BuildMap and every helper below. Each index++ hands out the
        /// next entry number, so the order of the calls fixes the numbering. It is reset only in
        /// BuildMap, so the helpers are meant to run inside a BuildMap call, continuing from where
        /// the previous object left off.
        /// </summary>
        static int index = 0;



        public static void BuildMap(FnBase fb)
        {
            FnMotor fn = fb as FnMotor;

            // A non-motor function, or null, leaves the gateway untouched: nothing is numbered or
            // registered.
            if (fn == null)
            { return; }

            // Restart numbering for this function; without the reset, entries would continue from
            // the counter left by the previous BuildMap call of this class.
            index = 0;

            // The provider collects every object added below and is handed to the gateway only
            // once, at the end of BuildMap.
            ModbusInfoProvider mip = new ModbusInfoProvider();

            // FxMotor
            mip.Index = index++;
            mip.NodeType = NodeType.Function;
            mip.Element = fn.RawFunction;
            mip.Id = fn.RawFunction.UId;
            // ParId is read from the parent module, so RawFunction.ParentMod must be non-null or
            // this line throws a NullReferenceException.
            mip.ParId = fn.RawFunction.ParentMod.UId;
            mip.Name = fn.RawFunction.Name;
            mip.Path = fn.RawFunction.Path;
            // Recovery address from selected instance keep address
            Map.RecoveryModbusObjectUserData(mip);


            // The raw config value is cast to the flag enum so single bits can be tested with
            // HasFlag. The six booleans below are read once and reused for every group.
            MotorEnum.ConfigFlagsBit flags = (MotorEnum.ConfigFlagsBit)fn.ConfigFlags.Content.Value;
            bool tilt = flags.HasFlag(MotorEnum.ConfigFlagsBit.Tilt);
            // Each Jumper bit is stored under an unvis name, and its negation is what gets passed
            // on. With JumperLight set, the light group and its registers receive false; with it
            // clear, they receive true.
            bool unvisLight = flags.HasFlag(MotorEnum.ConfigFlagsBit.JumperLight);
            bool unvisWind = flags.HasFlag(MotorEnum.ConfigFlagsBit.JumperWind);
            bool unvisTemperature = flags.HasFlag(MotorEnum.ConfigFlagsBit.JumperTemperature);
            bool unvisRain = flags.HasFlag(MotorEnum.ConfigFlagsBit.JumperRain);
            bool unvisAnalog = flags.HasFlag(MotorEnum.ConfigFlagsBit.JumperAnalog);



            // status
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.Status, GetGeneralStatus(fn.Status, tilt));
            // service
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.LightStatus, GetLightStatus(fn.LightStatus, !unvisLight), !unvisLight);
            // Arguments are evaluated left to right, so each group's own index++ is taken before
            // its helper numbers the registers. Tracing from the provider at 0: the status object
            // is 1 with registers 2–6, and the light object is 7 with 8–12. This wind object
            // therefore gets 13 and its registers 14–18.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.WindStatus, GetWindStatus(fn.WindStatus, !unvisWind), !unvisWind);
            // Continuing the trace: the temperature object gets 19 and its five registers 20–24.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TemperatureStatus, GetTemperatureStatus(fn.TemperatureStatus, !unvisTemperature), !unvisTemperature);
            // Rain has four registers instead of five, so it takes 25 with 26–29, and the analog
            // group below starts at 30.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.RainStatus, GetRainStatus(fn.RainStatus, !unvisRain), !unvisRain);
            // Analog takes 30 with registers 31–35, so the basic action object that follows is
            // numbered 36.
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.AnalogStatus, GetAnalogStatus(fn.AnalogStatus, !unvisAnalog), !unvisAnalog);
            // action basic    
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.ActionBasicSupport, GetBasicAction(fn.Action, tilt), false, true);
            // action digital automation
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.ActionDigitalAutomationSupport, GetDigitalAutomationAction(fn.Action), false, true);
            // action disable
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.ActionDisableSupport, GetDisableAction(fn.Action), false, true);
            // settings
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.MotorSettings, GetMotorSettings(fn.MotorSettings, tilt), false, false);
            // timer disable single
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.TimerDisable, Fun.Holding, new SizeDynamic(fn.TimerDisable.Content), Note.Note.NoteEnum.None, false, false);
            // rtc
            Map.AddModbusObject(index++, mip, fn.RawFunction, fn.RtcLocal, Fun.Holding, Note.Note.NoteEnum.None, false);


            // add object in GatewayModbus
            GatewayModbus.AddModbusProvider(mip);
        }

        /// <summary>
        /// Five input registers. The sizes of state and flags are given explicitly (one UInt16 and
        /// one UInt32), while the others take their size from their option. Only the tilt register
        /// depends on configuration: it gets !tilt as its last argument, which is true when the
        /// Tilt bit is clear.
        /// </summary>
        private static IList<ModbusInfoObject> GetGeneralStatus(MotorStatus status, bool tilt)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(DType.UInt16, 1), Note.Note.NoteEnum.FxMotorState, false),
                // flags
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Input, new SizeDynamic(DType.UInt32, 1), Note.Note.NoteEnum.FxMotorFlags, false),
                // position
                Map.GetRegisterFromOpt(index++, status, status.Position, "p", Fun.Input, new SizeDynamic(status.Position), Note.Note.NoteEnum.None, false),
                // tilt
                Map.GetRegisterFromOpt(index++, status, status.Tilt, "t", Fun.Input, new SizeDynamic(status.Tilt), Note.Note.NoteEnum.None, !tilt),
                // timer disable
                Map.GetRegisterFromOpt(index++, status, status.TimerDisable, "td", Fun.Input, new SizeDynamic(status.TimerDisable), Note.Note.NoteEnum.None, false)
            };
            return list;
        }

        /// <summary>
        /// unvis is the negated JumperLight bit from BuildMap. It is applied to all five registers
        /// alike, matching the value given to the group object itself.
        /// </summary>
        private static IList<ModbusInfoObject> GetLightStatus(LightStatus status, bool unvis)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // automation status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(status.State), Note.Note.NoteEnum.FxMotorAutomationStates, unvis),
                // level
                Map.GetRegisterFromOpt(index++, status, status.Lux, "l", Fun.Input, new SizeDynamic(status.Lux), Note.Note.NoteEnum.None, unvis),
                // setpoint low
                Map.GetRegisterFromOpt(index++, status, status.SpLow, "sl", Fun.Input, new SizeDynamic(status.SpLow), Note.Note.NoteEnum.None, unvis),
                // setpoint high
                Map.GetRegisterFromOpt(index++, status, status.SpHigh, "sh", Fun.Input, new SizeDynamic(status.SpHigh), Note.Note.NoteEnum.None, unvis),
                // delay
                Map.GetRegisterFromOpt(index++, status, status.Delay, "d", Fun.Input, new SizeDynamic(status.Delay), Note.Note.NoteEnum.None, unvis)
            };
            return list;
        }

        /// <summary>
        /// Same layout as the light group (state, level, low and high setpoints, delay), with the
        /// wind reading as the level. The short keys repeat between groups, each list being tied to
        /// a different owning status object passed as the second argument.
        /// </summary>
        private static IList<ModbusInfoObject> GetWindStatus(WindStatus status, bool unvis)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // automation status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(status.State), Note.Note.NoteEnum.FxMotorAutomationStates, unvis),
                // level
                Map.GetRegisterFromOpt(index++, status, status.Wind, "w", Fun.Input, new SizeDynamic(status.Wind), Note.Note.NoteEnum.None, unvis),
                // setpoint low
                Map.GetRegisterFromOpt(index++, status, status.SpLow, "sl", Fun.Input, new SizeDynamic(status.SpLow), Note.Note.NoteEnum.None, unvis),
                // setpoint high
                Map.GetRegisterFromOpt(index++, status, status.SpHigh, "sh", Fun.Input, new SizeDynamic(status.SpHigh), Note.Note.NoteEnum.None, unvis),
                // delay
                Map.GetRegisterFromOpt(index++, status, status.Delay, "d", Fun.Input, new SizeDynamic(status.Delay), Note.Note.NoteEnum.None, unvis)
            };
            return list;
        }

        /// <summary>
        /// Same five-register layout. The key "t" is also used for the tilt register of the general
        /// status, there under a different owner.
        /// </summary>
        private static IList<ModbusInfoObject> GetTemperatureStatus(TemperatureStatus status, bool unvis)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // automation status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(status.State), Note.Note.NoteEnum.FxMotorAutomationStates, unvis),
                // level
                Map.GetRegisterFromOpt(index++, status, status.Temperature, "t", Fun.Input, new SizeDynamic(status.Temperature), Note.Note.NoteEnum.None, unvis),
                // setpoint low
                Map.GetRegisterFromOpt(index++, status, status.SpLow, "sl", Fun.Input, new SizeDynamic(status.SpLow), Note.Note.NoteEnum.None, unvis),
                // setpoint high
                Map.GetRegisterFromOpt(index++, status, status.SpHigh, "sh", Fun.Input, new SizeDynamic(status.SpHigh), Note.Note.NoteEnum.None, unvis),
                // delay
                Map.GetRegisterFromOpt(index++, status, status.Delay, "d", Fun.Input, new SizeDynamic(status.Delay), Note.Note.NoteEnum.None, unvis)
            };
            return list;
        }

        /// <summary>
        /// Four registers, with separate on and off delays and no setpoints. Its state uses the
        /// FxMotorRainStates note instead of the FxMotorAutomationStates note shared by the other
        /// automation groups.
        /// </summary>
        private static IList<ModbusInfoObject> GetRainStatus(RainStatus status, bool unvis)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // automation status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(status.State), Note.Note.NoteEnum.FxMotorRainStates, unvis),
                // level
                Map.GetRegisterFromOpt(index++, status, status.Rain, "r", Fun.Input, new SizeDynamic(status.Rain), Note.Note.NoteEnum.None, unvis),
                // delay on
                Map.GetRegisterFromOpt(index++, status, status.DelayOn, "dOn", Fun.Input, new SizeDynamic(status.DelayOn), Note.Note.NoteEnum.None, unvis),
                // delay off
                Map.GetRegisterFromOpt(index++, status, status.DelayOff, "dOff", Fun.Input, new SizeDynamic(status.DelayOff), Note.Note.NoteEnum.None, unvis)
            };
            return list;
        }

        /// <summary>
        /// Same layout as light, wind and temperature, with the analog level under the key "a".
        /// </summary>
        private static IList<ModbusInfoObject> GetAnalogStatus(AnalogStatus status, bool unvis)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // automation status
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.Input, new SizeDynamic(status.State), Note.Note.NoteEnum.FxMotorAutomationStates, unvis),
                // level
                Map.GetRegisterFromOpt(index++, status, status.Level, "a", Fun.Input, new SizeDynamic(status.Level), Note.Note.NoteEnum.None, unvis),
                // setpoint low
                Map.GetRegisterFromOpt(index++, status, status.SpLow, "sl", Fun.Input, new SizeDynamic(status.SpLow), Note.Note.NoteEnum.None, unvis),
                // setpoint high
                Map.GetRegisterFromOpt(index++, status, status.SpHigh, "sh", Fun.Input, new SizeDynamic(status.SpHigh), Note.Note.NoteEnum.None, unvis),
                // delay
                Map.GetRegisterFromOpt(index++, status, status.Delay, "d", Fun.Input, new SizeDynamic(status.Delay), Note.Note.NoteEnum.None, unvis)
            };
            return list;
        }



        /// <summary>
        /// These are holding registers, unlike the input registers of the status groups; in Modbus,
        /// holding registers are read/write and input registers read-only. As in the general
        /// status, only the tilt register receives !tilt, so it alone changes with the Tilt bit.
        /// </summary>
        private static IList<ModbusInfoObject> GetBasicAction(MotorAction action, bool tilt)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // action
                Map.GetRegisterFromOpt(index++, action, action.Action, "val", Fun.Holding, new SizeDynamic(action.Action), Note.Note.NoteEnum.FxMotorAction, false),
                // position
                Map.GetRegisterFromOpt(index++, action, action.Position, "p", Fun.Holding, new SizeDynamic(action.Position), Note.Note.NoteEnum.None, false),
                // tilt
                Map.GetRegisterFromOpt(index++, action, action.Tilt, "t", Fun.Holding, new SizeDynamic(action.Tilt), Note.Note.NoteEnum.None, !tilt),
                // step
                Map.GetRegisterFromOpt(index++, action, action.Step, "s", Fun.Holding, new SizeDynamic(action.Step), Note.Note.NoteEnum.None, false),
            };
            return list;
        }

        /// <summary>
        /// A single holding register for the digital automation value. Together with its group
        /// object it takes two indices, 41 and 42 in the trace from BuildMap.
        /// </summary>
        private static IList<ModbusInfoObject> GetDigitalAutomationAction(MotorAction action)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // digital automation
                Map.GetRegisterFromOpt(index++, action, action.DigitalAutomation, "da", Fun.Holding, new SizeDynamic(action.DigitalAutomation), Note.Note.NoteEnum.FxMotorDigitalAction, false),
            };
            return list;
        }

        /// <summary>
        /// The disable flag and disable flags become two holding registers, read from the same
        /// MotorAction instance used by the basic and digital groups.
        /// </summary>
        private static IList<ModbusInfoObject> GetDisableAction(MotorAction action)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // disable flag
                Map.GetRegisterFromOpt(index++, action, action.Disable, "dis", Fun.Holding, new SizeDynamic(action.Disable), Note.Note.NoteEnum.FxMotorDisableAction, false),
                // disable flags
                Map.GetRegisterFromOpt(index++, action, action.DisableFlags, "df", Fun.Holding, new SizeDynamic(action.DisableFlags), Note.Note.NoteEnum.FxMotorDisableFlags, false)
            };
            return list;
        }

        /// <summary>
        /// Travel and timing settings as holding registers. Only the tilt time depends on the Tilt
        /// bit, receiving !tilt like the other tilt registers. In the BuildMap trace this group is
        /// 46 with registers 47–51, leaving 52 for the disable timer and 53 for the RTC.
        /// </summary>
        private static IList<ModbusInfoObject> GetMotorSettings(MotorSettings settings, bool tilt)
        {
            IList<ModbusInfoObject> list = new List<ModbusInfoObject>()
            {
                // Time0To100
                Map.GetRegisterFromOpt(index++, settings, settings.Time0To100, "t0", Fun.Holding, new SizeDynamic(settings.Time0To100), Note.Note.NoteEnum.None, false),
                // Time100To0
                Map.GetRegisterFromOpt(index++, settings, settings.Time100To0, "t1", Fun.Holding, new SizeDynamic(settings.Time100To0), Note.Note.NoteEnum.None, false),
                // Max free time
                Map.GetRegisterFromOpt(index++, settings, settings.MaxFreeTime, "ft", Fun.Holding, new SizeDynamic(settings.MaxFreeTime), Note.Note.NoteEnum.None, false),
                // Time reverse
                Map.GetRegisterFromOpt(index++, settings, settings.TimeReverse, "tr", Fun.Holding, new SizeDynamic(settings.TimeReverse), Note.Note.NoteEnum.None, false),
                // Time Tilt
                Map.GetRegisterFromOpt(index++, settings, settings.TimeTilt, "tt", Fun.Holding, new SizeDynamic(settings.TimeTilt), Note.Note.NoteEnum.None, !tilt)
            };
            return list;
        }


        /// <summary>
        /// Resolves the gateway singleton on each access. The type is written out in full because
        /// inside this class the plain name GatewayModbus refers to this property.
        /// </summary>
        private static IGatewayModbus GatewayModbus { get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; } }
    }
}
