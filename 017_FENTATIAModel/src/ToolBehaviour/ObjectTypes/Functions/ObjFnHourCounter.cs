/*
 * Builds type descriptors for the hour counter function and its five signals. Get returns the
 * function-level descriptor with its part number and localized default name and description.
 * GetSignal creates a new descriptor for one signal, marks it as a signal function owned by
 * FnHourCounter, and fills one ObjectSignalInfo according to objType. It then attaches that signal
 * and sets the shared variable name. No state is shared between calls, so each call yields
 * independent objects.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;


namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnHourCounter
    {
        /// <summary>
        /// Returns a new descriptor flagged as a function, with a fixed part number and localized
        /// name and description.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxHourCounter";
            obj.DefaultName = Function.HourCounting.DefaultNames.Name;
            obj.Description = Function.HourCounting.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // objType and ordinal go straight to the constructor, along with an empty string; the
            // ordinal is not range-checked here.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnHourCounter;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This shared class is assigned before the switch, so it applies to every signal, even
            // an unmatched objType.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An unlisted objType still produces an attached signal
            // that carries only the class and the variable name.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnHourCounterMain:
                    signal.sigProp.SignalVarIndex = "01";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    signal.sigProp.ValueMin = 0;
                    // The counter range runs from 0 up to the fifteen-digit literal
                    // 999999999999999, far wider than the other ranges in these builders.
                    signal.sigProp.ValueMax = 999999999999999;
                    signal.sigProp.Modality = "FxAnalogCounter";
                    signal.DefaultName = Function.HourCounting.DefaultNames.FnHourCounterMain.Name;
                    signal.Description = Function.HourCounting.DefaultNames.FnHourCounterMain.Description;
                    // Only the Main signal allows Tag1 changes. State, Warning, Alarm and Custom1
                    // leave this flag at whatever the constructor set.
                    obj.CanChangeSignalTag1 = true;
                    break;
                case ObjectTypes.ObjEnum.FnHourCounterState:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    signal.sigProp.ValueMin = 1;
                    // State values are bounded to 1..9 and are paired with the HourCounterEnum
                    // state label map.
                    signal.sigProp.ValueMax = 9;
                    signal.sigProp.Modality = "FxState";
                    signal.sigProp.StateLabels = HourCounterEnum.GetMapState();
                    signal.DefaultName = Function.HourCounting.DefaultNames.FnHourCounterState.Name;
                    signal.Description = Function.HourCounting.DefaultNames.FnHourCounterState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnHourCounterWarning:
                    // Warning, Alarm and Custom1 are plain digital outputs that differ only by
                    // index (03, 04, 05) and localization key.
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.HourCounting.DefaultNames.FnHourCounterWarning.Name;
                    signal.Description = Function.HourCounting.DefaultNames.FnHourCounterWarning.Description;
                    break;
                case ObjectTypes.ObjEnum.FnHourCounterAlarm:
                    signal.sigProp.SignalVarIndex = "04";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.HourCounting.DefaultNames.FnHourCounterAlarm.Name;
                    signal.Description = Function.HourCounting.DefaultNames.FnHourCounterAlarm.Description;
                    break;
                case ObjectTypes.ObjEnum.FnHourCounterCustom1:
                    signal.sigProp.SignalVarIndex = "05";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.HourCounting.DefaultNames.FnHourCounterCustom1.Name;
                    signal.Description = Function.HourCounting.DefaultNames.FnHourCounterCustom1.Description;
                    break;
            }

            obj.AddToFunctionSignalObject(signal);
            signal.sigProp.SignalVarName = "FxCounterHour";

            return obj;
        }
    }
}
