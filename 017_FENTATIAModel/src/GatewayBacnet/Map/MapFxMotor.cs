/*
 * Turns one motor function into a tree of BACnet info objects and hands it to the gateway
 * singleton. BuildMap fills a provider node with the function's identity and reads the motor
 * config flags. It then adds one group for each status block, each action aspect and the settings
 * block, plus a lone timer object, with each group's children built by a private Get helper. Every
 * object's number comes from the static _index counter, which BuildMap resets to 0 and every step
 * post-increments, so group numbers and their children's numbers interleave in call order. The
 * provider is registered with the gateway only after all groups are attached.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.WebHelp.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxMotor
    {
        /// <summary>
        /// Running object number shared by BuildMap and every Get helper of this class; each MapFx
        /// class has its own. Between builds it holds whatever the last build left, which is why
        /// BuildMap resets it before numbering.
        /// </summary>
        private static int _index = 0;
        
        /// <summary>
        /// Does nothing if fb is not an FnMotor, leaving _index untouched. On a match the provider
        /// takes index 0 and the motor layout fills 0 to 52. Status is group 1 with children 2 to
        /// 6, light 7 (8 to 12), wind 13 (14 to 18), temperature 19 (20 to 24), rain 25 (26 to 29),
        /// analog 30 (31 to 35), basic action 36 (37 to 40), digital 41 (42), disable 43 (44 and
        /// 45), settings 46 (47 to 51) and the disable timer 52.
        /// </summary>
        public static void BuildMap(FnBase fb)
        {
            var f = fb as FnMotor;
            if (f == null) return;

            // Reset per function so each motor's numbering starts at 0 whatever earlier builds
            // left behind.
            _index = 0;
            BacnetInfoProvider provider = new BacnetInfoProvider();
            provider.Index = _index++;
            provider.NodeType = NodeType.Node;
            provider.Element = f.RawFunction;
            provider.Id = f.RawFunction.UId;
            provider.ParId = f.RawFunction.ParentMod.UId;
            provider.Name = f.RawFunction.Name;
            provider.Path = f.RawFunction.Path;

            // Called once the provider carries its Id, parent Id, name and path, and before any
            // object is added to it.
            Map.RecoveryBacnetObjectUserData(provider);
            
            // The raw config value is cast to the flags enum, and each HasFlag test below reads
            // one named bit; any other bits are ignored here.
            MotorEnum.ConfigFlagsBit configFlags = (MotorEnum.ConfigFlagsBit)f.ConfigFlags.Content.Value;
            var hvac = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.Hvac);
            var lightUnvisible = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.LightUnvisible);
            var windUnvisible = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.WindUnvisible);
            var thermometerUnvisible = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.ThermometerUnvisible);
            var rainUnvisible = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.RainUnvisible);
            var analogUnvisible = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.AnalogUnvisible);

            // C# evaluates arguments left to right, so the group takes its index before
            // GetGeneralStatus runs and hands the next five numbers to its children. The hvac bit
            // is passed as the helper's tilt argument.
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.Status, GetGeneralStatus(f.Status, hvac));
            // Each optional block receives its negated Unvisible bit twice: as the Get helper's
            // unvis argument and as the trailing argument of AddBacnetObject.
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.LightStatus, GetLightStatus(f.LightStatus, !lightUnvisible), !lightUnvisible);
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.WindStatus, GetWindStatus(f.WindStatus, !windUnvisible), !windUnvisible);
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.TemperatureStatus, GetTemperatureStatus(f.TemperatureStatus, !thermometerUnvisible), !thermometerUnvisible);
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.RainStatus, GetRainStatus(f.RainStatus, !rainUnvisible), !rainUnvisible);
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.AnalogStatus, GetAnalogStatus(f.AnalogStatus, !analogUnvisible), !analogUnvisible);

            // The three action groups all read f.Action but hang under different support options;
            // the Get helper used decides which action fields each group exposes.
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.ActionBasicSupport, GetActionMotor(f.Action, hvac));
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.ActionDigitalAutomationSupport, GetActionDigital(f.Action, hvac));
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.ActionDisableSupport, GetActionDisable(f.Action, hvac));
            Map.AddBacnetObject(_index++, provider, f.RawFunction, f.MotorSettings, GetMotorSettings(f.MotorSettings, hvac));
            
            // The disable timer is added as a single analog output sized from its content, not as
            // a group.
            Map.AddBacnetObject(_index++, Obj.AnalogOutput, provider, f.RawFunction, f.TimerDisable, new SizeBac(f.TimerDisable.Content));
            
            // Registration comes last so the gateway receives the provider with every group
            // already attached.
            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// Five objects: state and flags carry notes, while position, tilt and disable timer are
        /// analog inputs. Only the tilt entry depends on the tilt argument and is marked unvis when
        /// it is false, that is when the hvac bit is clear.
        /// </summary>
        private static IList<BacnetInfoObject> GetGeneralStatus(MotorStatus status, bool tilt)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxMotorState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultistateInput, status, status.Flags, new SizeBac(status.Flags), "f", Note.Note.NoteBac.FxMotorFlags),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Position, new SizeBac(status.Position), "p"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Tilt, new SizeBac(status.Tilt), "t", unvis:!tilt),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.TimerDisable, new SizeBac(status.TimerDisable), "td")
            };
        }

        /// <summary>
        /// State with the shared automation-states note, then lux, low and high set points and
        /// delay, all five tagged with the same unvis value. The wind, temperature and analog
        /// helpers keep this exact shape and swap only the measured reading.
        /// </summary>
        private static IList<BacnetInfoObject> GetLightStatus(LightStatus status, bool unvis)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxMotorAutomationStates, unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Lux, new SizeBac(status.Lux), "l", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpLow, new SizeBac(status.SpLow), "sl", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpHigh, new SizeBac(status.SpHigh), "sh", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Delay, new SizeBac(status.Delay), "d", unvis: unvis)
            };
        }
        
        /// <summary>
        /// Same five-object shape as the light block, with the wind reading second under key w.
        /// </summary>
        private static IList<BacnetInfoObject> GetWindStatus(WindStatus status, bool unvis)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxMotorAutomationStates, unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Wind, new SizeBac(status.Wind), "w", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpLow, new SizeBac(status.SpLow), "sl", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpHigh, new SizeBac(status.SpHigh), "sh", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Delay, new SizeBac(status.Delay), "d", unvis: unvis)
            };
        }
        
        /// <summary>
        /// Same five-object shape; the temperature reading uses key t, which the general status
        /// uses for tilt, but inside a different status option.
        /// </summary>
        private static IList<BacnetInfoObject> GetTemperatureStatus(TemperatureStatus status, bool unvis)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxMotorAutomationStates, unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Temperature, new SizeBac(status.Temperature), "t", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpLow, new SizeBac(status.SpLow), "sl", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpHigh, new SizeBac(status.SpHigh), "sh", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Delay, new SizeBac(status.Delay), "d", unvis: unvis)
            };
        }
        
        /// <summary>
        /// Four objects instead of five. Rain has its own states note, the rain reading is a binary
        /// input, and separate on and off delays replace the set points and the single delay.
        /// </summary>
        private static IList<BacnetInfoObject> GetRainStatus(RainStatus status, bool unvis)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxMotorRainStates, unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput, status, status.Rain, new SizeBac(status.Rain), "r", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.DelayOn, new SizeBac(status.DelayOn), "dOn", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.DelayOff, new SizeBac(status.DelayOff), "dOff", unvis:unvis)
            };
        }
        
        /// <summary>
        /// Same five-object shape as the light block, with the level reading under key a.
        /// </summary>
        private static IList<BacnetInfoObject> GetAnalogStatus(AnalogStatus status, bool unvis)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, status, status.State, new SizeBac(status.State), "s", Note.Note.NoteBac.FxMotorAutomationStates, unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Level, new SizeBac(status.Level), "a", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpLow, new SizeBac(status.SpLow), "sl", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.SpHigh, new SizeBac(status.SpHigh), "sh", unvis:unvis),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, status, status.Delay, new SizeBac(status.Delay), "d", unvis: unvis)
            };
        }

        /// <summary>
        /// Four outputs: the action command with its note, then position, tilt and step values. The
        /// tilt output is listed here without any unvis flag.
        /// </summary>
        private static IList<BacnetInfoObject> GetActionMotor(MotorAction action, bool tilt)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateOutput, action, action.Action, new SizeBac(action.Action), "val", Note.Note.NoteBac.FxMotorAction),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, action, action.Position, new SizeBac(action.Position), "p"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, action, action.Tilt, new SizeBac(action.Tilt), "t"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, action, action.Step, new SizeBac(action.Step), "s")
            };
        }
        
        /// <summary>
        /// A single multistate output for the digital automation command, with its own note.
        /// </summary>
        private static IList<BacnetInfoObject> GetActionDigital(MotorAction action, bool tilt)
        {
            return new List<BacnetInfoObject>()
            {
                 Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateOutput, action, action.DigitalAutomation, new SizeBac(action.DigitalAutomation), "da", Note.Note.NoteBac.FxMotorDigitalAction),
            };
        } 
        
        /// <summary>
        /// The disable command plus its flags. The flags are mapped as an analog output yet still
        /// carry a note.
        /// </summary>
        private static IList<BacnetInfoObject> GetActionDisable(MotorAction action, bool tilt)
        {
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateOutput, action, action.Disable, new SizeBac(action.Disable), "dis", Note.Note.NoteBac.FxMotorDisableAction),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, action, action.DisableFlags, new SizeBac(action.DisableFlags), "df", Note.Note.NoteBac.FxMotorDisableFlags),
            };
        }
        
        /// <summary>
        /// Five analog outputs: travel times 0 to 100 and 100 to 0, maximum free time, reverse time
        /// and tilt time. Only the tilt time depends on tilt and is marked unvis when it is false.
        /// </summary>
        private static IList<BacnetInfoObject> GetMotorSettings(MotorSettings settings, bool tilt)
        {
            
            return new List<BacnetInfoObject>()
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, settings, settings.Time0To100, new SizeBac(settings.Time0To100), "t0"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, settings, settings.Time100To0, new SizeBac(settings.Time100To0), "t1"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, settings, settings.MaxFreeTime, new SizeBac(settings.MaxFreeTime), "ft"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, settings, settings.TimeReverse, new SizeBac(settings.TimeReverse), "tr"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput, settings, settings.TimeTilt, new SizeBac(settings.TimeTilt), "tt", unvis: !tilt),
            };
        }
        
        /// <summary>
        /// Written with the full namespace because, inside this class, the bare name GatewayBacnet
        /// would bind to this property itself. Each access reads the singleton Instance.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
