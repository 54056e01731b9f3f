/*
 * Wraps a generic IFunction in the typed predefined-function class, an FnBase subclass, chosen by
 * its part number string. GetAsPredefinedFunction is the extension entry point: it returns null
 * for a null function and otherwise passes the function's own PartNumber and the function to
 * GetPredefinedFunction, whose switch picks the class. GetAsPredefinedTypedFunction casts that
 * result to a requested subclass. Every call constructs a new wrapper, so two calls on the same
 * function give two distinct objects around it.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Helpers
{
    public static class PredefinedFunctionHelper
    {
        /// <summary>
        /// This is a direct cast. If the part number maps to another class, for example
        /// "FN__Timer001" asked for as FnTimer002, it throws InvalidCastException. A null or
        /// unlisted function gives null without error.
        /// </summary>
        public static T GetAsPredefinedTypedFunction<T>(this IFunction fun) where T : FnBase
        {
            return (T) GetAsPredefinedFunction(fun);
        }


        /// <summary>
        /// Null in gives null out, so GetPredefinedFunction is never reached from here with a null
        /// function.
        /// </summary>
        public static FnBase GetAsPredefinedFunction(this IFunction fun)
        {
            if (fun == null)
            {
                return null;
            }

            // The class comes from the function's own PartNumber, so a function whose part number
            // is not listed below gives null here.
            return GetPredefinedFunction(fun.PartNumber, fun);
        }

        /// <summary>
        /// The wrapper of the part number around fun; with fun null, around a new function of that
        /// part number. Null for an unlisted part number.
        /// </summary>
        internal static FnBase GetPredefinedFunction(string partNumber, IFunction fun)
        {
            FnBase ret = null;
            // Keys are compared exactly and case-sensitively. A null partNumber matches no case
            // and leaves ret null instead of throwing.
            switch (partNumber)
            {
                // Each case is written out by hand, and no rule derives the class from the key, so
                // a new part number needs its own case here.
                case "FN__LGT002":
                    ret = new FnLight002(fun);
                    break;
                case "FN__LGT004":
                    ret = new FnLight004(fun);
                    break;
                case "FN__LGT005":
                    ret = new FnLight005(fun);
                    break;
                // This key has a single underscore after "FN", unlike the "FN__" prefix of most
                // keys, so a key spelled with two underscores would not match.
                case "FN_LightGroupCommand001":
                    ret = new FnGroupLightCommand001(fun);
                    break;
                // Some keys, such as this one and the four near the end, have no numeric suffix
                // and must be passed without one.
                case "FN__SmartLight":
                    ret = new FnSmartLight(fun);
                    break;
                case "FN__LGT014":
                    ret = new FnLight014(fun);
                    break;
                case "FN__CarHeating001":
                    ret = new FnCarHeating001(fun);
                    break;
                case "FN__Multigate001":
                    ret = new FnMultigate001(fun);
                    break;
                case "FN__SmokeAlarm001":
                    ret = new FnSmokeAlarm001(fun);
                    break;
                case "FN__WaterAlarm001":
                    ret = new FnWaterAlarm001(fun);
                    break;
                case "FN__IntruderMain001":
                    ret = new FnIntruderMain001(fun);
                    break;
                case "FN__IntruderSec002":
                    ret = new FnIntruderSec002(fun);
                    break;
                // The class name is not built from the key: "FN__SIREN001" is wrapped by
                // FnIntruderSiren001.
                case "FN__SIREN001":
                    ret = new FnIntruderSiren001(fun);
                    break;
                case "FN__Rollerblind001":
                    ret = new FnRollerblind001(fun);
                    break;
                case "FN__Rollerblind002":
                    ret = new FnRollerblind002(fun);
                    break;
                case "FN__Rollerblind010":
                    ret = new FnRollerblind010(fun);
                    break;
                case "FN__Playback001":
                    ret = new FnPlayback001(fun);
                    break;
                case "FN__TempSysCool001":
                    ret = new FnTemperatureSystemCool001(fun);
                    break;
                case "FN__WindowControl001":
                    ret = new FnWindowControl001(fun);
                    break;
                case "FN__AnalogComparator001":
                    ret = new FnAnalogComparator001(fun);
                    break;
                case "FN__Sequence001":
                    ret = new FnSequence001(fun);
                    break;
                case "FN__DimmerSequence001":
                    ret = new FnDimmerSequence001(fun);
                    break;
                case "FN__TempZone001":
                    ret = new FnTemperatureZone001(fun);
                    break;
                case "FN__DigitalThermostat010":
                    ret = new FnDigitalThermostat010(fun);
                    break;
                case "FN__TempSysHeat002":
                    ret = new FnTemperatureSystemHeat002(fun);
                    break;
                // The suffixes differ here: the part number ending in 002 is wrapped by
                // FnScheduler001.
                case "FN__SCHEDULER002":
                    ret = new FnScheduler001(fun);
                    break;
                // This is also one of the two part numbers that FunctionSignalUseHelper treats as
                // a standard consumer of a signal.
                case "FN__Database001":
                    ret = new FnDatabase001(fun);
                    break;
                case "FN__Counter001":
                    ret = new FnCounter001(fun);
                    break;
                case "FN__Timer001":
                    ret = new FnTimer001(fun);
                    break;
                case "FN__Timer002":
                    ret = new FnTimer002(fun);
                    break;
                case "FN__Timer003":
                    ret = new FnTimer003(fun);
                    break;
                // Here the key itself repeats "Fn" after the prefix ("FN__FnSms001"), and the same
                // holds for "FN__FnIndicator001".
                case "FN__FnSms001":
                    ret = new FnSms001(fun);
                    break;
                // The mail key also uses the single-underscore "FN_" prefix.
                case "FN_Mail001":
                    ret = new FnMail001(fun);
                    break;
                case "FN__MathAnalogue001":
                    ret = new FnMathAnalogue001(fun);
                    break;
                case "FN__AnaloguePid001":
                    ret = new FnAnaloguePid001(fun);
                    break;
                // The serial and TCP Modbus bridges are separate part numbers with separate
                // wrapper classes.
                case "FN__ModbusOutputBridge001":
                    ret = new FnModbusOutputBridge001(fun);
                    break;
                case "FN__ModbusTcpOutputBridge001":
                    ret = new FnModbusTcpOutputBridge001(fun);
                    break;
                case "FN__AnalogueOutput001":
                    ret = new FnAnalogueOutput001(fun);
                    break;
                case "FN__TwinAnalogueOutput001":
                    ret = new FnTwinAnalogueOutput001(fun);
                    break;
                case "FN__TwinDigitalOutput001":
                    ret = new FnTwinDigitalOutput001(fun);
                    break;
                case "FN__TwinDigitalOutputGroup001":
                    ret = new FnTwinDigitalOutputGroup001(fun);
                    break;
                case "FN__TwinAnalogueOutputGroup001":
                    ret = new FnTwinAnalogueOutputGroup001(fun);
                    break;
                case "FN__HourCounting001":
                    ret = new FnHourCounting001(fun);
                    break;
                case "FN__RemoteModbusVariable001":
                    ret = new FnRemoteModbusVariable001(fun);
                    break;
                case "FN__WindowControl010":
                    ret = new FnWindowControl010(fun);
                    break;
                case "FN__TemperatureRegulation010":
                    ret = new FnTemperatureRegulation010(fun);
                    break;
                case "FN__Dpo001":
                    ret = new FnDpo001(fun);
                    break;
                case "FN__FnIndicator001":
                    ret = new FnIndicator001(fun);
                    break;
                case "FN__Mzc001":
                    ret = new FnMzc001(fun);
                    break;
                case "FN__FastDisplay001":
                    ret = new FnFastDisplay001(fun);
                    break;
                case "FN__SystemFunction001":
                    ret = new FnSystemFunction001(fun);
                    break;
                // "FN__BusDiagnostic", "FN__AstronomicalClock", "FN__Switch" and "FN__Program"
                // match only without a numeric suffix.
                case "FN__BusDiagnostic":
                    ret = new FnBusDiagnostic(fun);
                    break;
                case "FN__AstronomicalClock":
                    ret = new FnAstronomicalClock(fun);
                    break;
                case "FN__Switch":
                    ret = new FnSwitch(fun);
                    break;
                case "FN__Program":
                    ret = new FnProgram(fun);
                    break;
            }
            // Null when no case matched; otherwise the newly built wrapper.
            return ret;
        }
    }
}
