/*
 * Holds the fixed set of modality identifiers as public string constants and builds a sorted list
 * of them at runtime by reflection. GetModalityList needs no registration step: every public
 * static field declared in the class, Undefined included, ends up in the returned list, so
 * declaring a new constant here is enough for it to appear. The list carries the constant values,
 * not the field names, and a new list is built on every call.
 */
using System.Collections.Generic;
using System.Reflection;


namespace FENTATIA.Model.ToolBehaviour.Tags
{
    public static class ModalityHelper
    {
        /// <summary>
        /// Undefined is itself one of the reflected fields, so GetModalityList returns it alongside
        /// the real modalities.
        /// </summary>
        public const string Undefined = "Undefined";
        #region modality constants

        /// <summary>
        /// Each call does a full reflection pass and a sort, then returns a new List, so a caller
        /// can change its copy without affecting other callers.
        /// </summary>
        public static IList<string> GetModalityList()
        {
            List<string> modalityList = new List<string>();
            // Reflection reports const declarations as public static literal fields, so all
            // constants below are picked up; their declaration order does not matter because the
            // list is sorted afterwards.
            foreach (FieldInfo fieldInfo in typeof(ModalityHelper).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // For a static field the argument given to GetValue is ignored. A public static
                // field whose value is not a string would add null here through the as cast.
                modalityList.Add(fieldInfo.GetValue(fieldInfo.Name) as string);
            }

            // Sort uses the default string comparer, which is culture-sensitive; for example
            // "Dimmer" sorts before "Dimmer10V", which sorts before "DimmerDali2".
            modalityList.Sort();
            return modalityList;
        }

        /// <summary>
        /// Each value matches its field name except for FxStateIntruderMain, FxStateIntruderZone
        /// and FxMainSmartLight, whose values differ from their names.
        /// </summary>
        public const string CpInAnalogTemperature = "CpInAnalogTemperature";
        public const string CpInDigitalBay = "CpInDigitalBay";
        public const string CpInDigitalCounter = "CpInDigitalCounter";
        public const string CpOutDigitalLed = "CpOutDigitalLed";

        public const string FxAnalog = "FxAnalog";

        public const string FxAnalogAlarm = "FxAnalogAlarm";
        public const string FxAnalogCounter = "FxAnalogCounter";
        public const string FxAnalogCounterAlarm = "FxAnalogCounterAlarm";
        /// <summary>
        /// Here the value is "FxAnalogIntruderMain", so that string, not the field name, is what
        /// appears in the list and must be matched when comparing.
        /// </summary>
        public const string FxStateIntruderMain = "FxAnalogIntruderMain";
        public const string FxStateIntruderZone = "FxAnalogIntruderZone";
        public const string FxAnalogState = "FxAnalogState";

        public const string FxAnalogStateComparator = "FxAnalogStateComparator";
        /// <summary>
        /// The value "FxDigitalMainSmartLight" is what appears in the list, not the field name
        /// FxMainSmartLight.
        /// </summary>
        public const string FxMainSmartLight = "FxDigitalMainSmartLight";

        public const string FxState = "FxState";

        public const string FxStateSmartLight = "FxStateSmartLight";
        public const string FxStateTemperatureZone = "FxStateTemperatureZone";
        public const string FxStateTemperatureZoneHeat = "FxStateTemperatureZoneHeat";
        public const string FxStateTemperatureZoneHeatSp = "FxStateTemperatureZoneHeatSp";
        public const string FxStateTemperatureZoneHeatFan = "FxStateTemperatureZoneHeatFan";
        public const string FxStateTemperatureZoneCool = "FxStateTemperatureZoneCool";
        public const string FxStateTemperatureZoneCoolSp = "FxStateTemperatureZoneCoolSp";
        public const string FxStateTemperatureZoneCoolFan = "FxStateTemperatureZoneCoolFan";

        public const string FxDigital = "FxDigital";
        public const string FxDigitalComparator = "FxDigitalComparator";
        public const string FxDigitalSirenAlarm = "FxDigitalSirenAlarm";
        public const string FxDigitalSirenIntruderMain = "FxDigitalSirenIntruderMain";
        public const string FxDigitalSirenIntruderZone = "FxDigitalSirenIntruderZone";

        public const string InAnalog = "InAnalog";

        public const string InAnalogCo2 = "InAnalogCo2";
        public const string InAnalogCounter = "InAnalogCounter";
        public const string InAnalogDiag = "InAnalogDiag";
        public const string InAnalogEnum = "InAnalogEnum";
        public const string InAnalogLux = "InAnalogLux";
        public const string InAnalogTemperature = "InAnalogTemperature";
        public const string InAnalogWind = "InAnalogWind";
        public const string InAnalogUmidity = "InAnalogUmidity";
        public const string InEnumDiag = "InEnumDiag";
        public const string InAnalogBits = "InAnalogBits";

        public const string InDigital = "InDigital";

        public const string InDigitalAlarmPir = "InDigitalAlarmPir";
        public const string InDigitalAlarmWater = "InDigitalAlarmWater";
        public const string InDigitalAlarmSmoke = "InDigitalAlarmSmoke";
        public const string InDigitalPir = "InDigitalPir";
        public const string InDigitalPushButton = "InDigitalPushButton";
        public const string InDigitalSwitch = "InDigitalSwitch";
        public const string InDigitalDiag = "InDigitalDiag";

        public const string OutAnalog = "OutAnalog";
        public const string OutAnalog10V = "OutAnalog10V";
        public const string OutAnalogDisplay = "OutAnalogDisplay";
        public const string OutAnalogDct = "OutAnalogDct";
        public const string OutAnalogEnum = "OutAnalogEnum";

        public const string OutDigital = "OutDigital";

        public const string OutDigitalLed = "OutDigitalLed";
        public const string OutDigitalRele = "OutDigitalRele";
        public const string OutDigitalSiren = "OutDigitalSiren";
        public const string OutDigitalBuzzer = "OutDigitalBuzzer";
        public const string OutDigitalDct = "OutDigitalDct";

        public const string Dimmer = "Dimmer";

        public const string DimmerSmart = "DimmerSmart";
        public const string DimmerWidup = "DimmerWidup";
        public const string Dimmer10V = "Dimmer10V";
        public const string DimmerSimple = "DimmerSimple";
        public const string DimmerDaliT8 = "DimmerDaliT8";
        public const string DimmerDaliT8Tc = "DimmerDaliT8Tc";
        public const string DimmerDali2 = "DimmerDali2";
        public const string DimmerDali2Tc = "DimmerDali2Tc";

        public const string OutMotor = "OutMotor";
        public const string IGlassDimmer = "IGlassDimmer";
        public const string LocalTemdis = "LocalTemdis";
        #endregion
    }
}
