/*
 * Picks the detail control that shows a function and turns live values into display text.
 * GetFunctionDetailsPanel maps a function key to a new control. GetCurrentLiveValue formats an
 * asset's current value by its type and decimal format, and GetZeros gives a zero pattern for a
 * number of decimals. GetTcLiveValue turns a percentage into a label with the matching temperature
 * between a SmartLight's two bounds. The methods share no state, so each call stands alone.
 */
using System;
using System.Globalization;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.UI.MainPanel.DetailFunction.Generic;

namespace FENTATIA.UI.MainPanel.DetailFunction
{
    public static class DetailFunctionHelper
    {
        /// <summary>
        /// The key is compared exactly and case-sensitively, and every call builds a new control
        /// instance. A null or unlisted key, such as "fxcounter", falls to the default and gets the
        /// generic panel.
        /// </summary>
        public static IDetailFunction GetFunctionDetailsPanel(string pn)
        {
            switch (pn)
            {
                case "FxCounter":
                    return new Counter.CounterUc();
                case "FxTimerDelay":
                    return new TimerDelay.TimerDelayUc();
                case "FxTimerInterval":
                    return new TimerInterval.TimerIntervalUc();
                case "FxTimerRecycle":
                    return new TimerRecycle.TimerRecycleUc();
                case "FxIntruderMain":
                    return new IntruderMain.IntruderMainUc();
                case "FxIntruderZone":
                    return new IntruderZone.IntruderZoneUc();
                case "FxSiren":
                    return new Siren.SirenUc();
                case "FxAlarm":
                    return new Alarm.AlarmUc();
                case "FxComparator":
                    return new Comparator.ComparatorUc();
                case "FxMultigate":
                    return new Multigate.MultigateUc();
                case "FxMath":
                    return new MathFx.MathUc();
                case "FxMotor":
                    return new Motor.MotorUc();
                case "FxCounterAlarm":
                    return new CounterAlarm.CounterAlarmUc();
                case "FxAstronomicalClock":
                    return new AstronomicalClock.AstronomicalClockUc();
                case "FxCarHeating":
                    return new CarHeating.CarHeatingUc();
                case "FxSwitch":
                    return new Switch.SwitchUc();
                case "FxSystem":
                    return new FdSystem.FdSystemUc();
                case "FxHourCounter":
                    return new HourCounter.HourCounterUc();
                case "FxSmartLight":
                    return new SmartLight.SmartLightUc();
                case "FxSequence":
                    return new Sequence.SequenceUc();
                case "FxSmsMail":
                    return new SmsMail.SmsMailUc();
                case "FxCalendar":
                    return new Calendar.CalendarUc();
                case "FxSmartCalendar":
                    return new SmartCalendar.SmartCalendarUc();
                case "FxAnalogOutput10V":
                    return new AnalogOutput10V.AnalogOutput10VUc();
                case "FxDctOutputAnalog":
                    return new DctOutputAnalog.DctOutputAnalogUc();
                case "FxDctOutputDigital":
                    return new DctOutputDigital.DctOutputDigitalUc();
                case "FxDctOutputMultistate":
                    return new DctOutputMultistate.DctOutputMultistateUc();
                case "FxTemperatureZone":
                    return new TemperatureZone.TemperatureZoneUc();
                case "FxTemperatureSystem":
                    return new TemperatureSystem.TemperatureSystemUc();
                default:
                    return new GenericUc();
            }
        }

        /// <summary>
        /// Gives empty text for null or for any asset that is not double, int, bool or string. A
        /// negative res keeps the asset's own Format; any res of zero or more is cast straight to
        /// FormatEnum and replaces it. Numbers use the invariant culture, so a double 1234.56 with
        /// N1 reads "1,234.6" on every machine.
        /// </summary>
        public static string GetCurrentLiveValue(IAsset asset, int res = -1)
        {
            if (asset == null) return String.Empty;
            if(asset is AssetDouble d)
            {
                FormatEnum fmt = d.Format;
                if (res >= 0) fmt = (FormatEnum) res;

                // The default also covers formats outside Dp0..Dp3, which are shown as whole
                // numbers.
                string cnv = "N0";
                switch (fmt)
                {
                    case FormatEnum.Dp0:
                        cnv = "N0";
                        break;
                    case FormatEnum.Dp1:
                        cnv = "N1";
                        break;
                    case FormatEnum.Dp2:
                        cnv = "N2";
                        break;
                    case FormatEnum.Dp3:
                        cnv = "N3";
                        break;
                }
                
                return d.CurrentValue.ToString(cnv, CultureInfo.InvariantCulture);
            }

            // Integers always get group separators and no decimals, so 12345 reads "12,345"; res
            // is ignored here.
            if (asset is AssetInt i) return i.CurrentValue.ToString("N0", CultureInfo.InvariantCulture);
            // Booleans give fixed English text, not localized text.
            if (asset is AssetBool b) return !b.CurrentValue ? "False" : "True";
            if (asset is AssetString s) return s.CurrentValue;
            
            return String.Empty;
        }

        /// <summary>
        /// Resolutions 0 to 3 give a zero followed by that many decimals, so 2 gives "0.00"; any
        /// other value, negative included, gives "0".
        /// </summary>
        public static string GetZeros(int resolution)
        {
            switch (resolution)
            {
                case 0:
                    return "0";
                case 1:
                    return "0.0";
                case 2:
                    return "0.00";
                case 3:
                    return "0.000";
            }
            return "0";
        }

        /// <summary>
        /// val is a percentage of the way from the lower to the upper temperature. Settings of any
        /// other type give empty text.
        /// </summary>
        public static string GetTcLiveValue(int val, DynamicSettingsBase d)
        {
            string res = string.Empty;
            if (d is not DynamicSettingsSmartLight rgb)
            {
                return res;
            }

            // TcMax feeds the lower result and TcMin the upper, because dividing one million by
            // each flips their order: a TcMax of 500 gives 2000, and a TcMin of 153 gives 6536
            // after rounding.
            double tc1 = rgb.TcMax;
            double tc2 = rgb.TcMin;
            tc1 = 1000000 / tc1;
            tc2 = 1000000 / tc2;

            tc1 = Math.Round(tc1);
            tc2 = Math.Round(tc2);

            // Despite the name, delta becomes the result temperature. With tc1 = 2000, tc2 = 6536
            // and val = 50: (4536 * 50) / 100 + 2000 = 4268.
            var delta = tc2 - tc1;
            delta = delta * val;
            // The span is scaled by val and tc1 is added back. In the example, 4268 stays as it
            // is, and 30% gives 3361.
            delta = Math.Round(delta / 100.0) + tc1;
            
            // Clamping holds out-of-range percentages at a bound. With the example bounds, val =
            // 120 gives 7443 and is cut to 6536, and val = -10 gives 1546 and is raised to 2000.
            if (delta > tc2) delta = tc2;
            if (delta < tc1) delta = tc1;

            // With val = 50 this reads "50% [4268°K]"; delta is already a whole number, so no
            // decimals show.
            res = $"{val}% [{delta}°K]";
            return res;
        }
    }
}
