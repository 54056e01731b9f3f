/*
 * Describes an alarm function and its four signal sub-objects for the tool's object-type
 * catalogue. Get returns the function's own entry, with its part number and localized name keys.
 * GetSignal builds one sub-object per call. It creates an ObjectTypeInfo marked as a signal
 * function with FnAlarm as provider, fills an ObjectSignalInfo according to objType, attaches it,
 * and then writes the shared variable name "FxAlarm" on it.
 */
using DefaultNames = FENTATIA.Localization.Keys.Function.Alarm.DefaultNames;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnAlarm
    {
        /// <summary>
        /// Parent entry for the function: it is flagged as a function, and its default name and
        /// description come from the localization keys aliased as DefaultNames rather than from
        /// literal text.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxAlarm",
                DefaultName = DefaultNames.Name,
                Description = DefaultNames.Description
            };
        }

        /// <summary>
        /// objType selects which alarm sub-signal is built; ordinal is passed unchanged into the
        /// ObjectTypeInfo constructor together with objType.
        /// </summary>
        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            ObjectTypeInfo info = new ObjectTypeInfo(objType, ordinal)   // create subfunction info object
            {
                IsSignalFunction = true,
                ProviderObj = ObjectTypes.ObjEnum.FnAlarm
            };

            ObjectSignalInfo objSignalInfo = new ObjectSignalInfo();
            // Every alarm sub-signal gets the Function signal class, set before the switch so no
            // case has to repeat it.
            objSignalInfo.sigProp.SigClass = (int)ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalClassEnum.Function;

            // Each case sets the actuator index, type flag, modality and localized name and
            // description. An objType with no matching case skips the switch, leaving the signal
            // with only the class above and the variable name written after the add.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnAlarmMain:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_Alarm.Actuator_1_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                        // The main signal is a state value limited to 1 through 6, and its labels
                        // for those states come from AlarmEnum.GetMapState.
                        objSignalInfo.sigProp.ValueMin = 1;
                        objSignalInfo.sigProp.ValueMax = 6;
                        objSignalInfo.sigProp.Modality = "FxState";
                        objSignalInfo.sigProp.StateLabels = AlarmEnum.GetMapState();
                        objSignalInfo.DefaultName = DefaultNames.FnAlarmMain.Name;
                        objSignalInfo.Description = DefaultNames.FnAlarmMain.Description;
                        break;
                    }
                    
                // The siren and both custom outputs are digital and are bound to actuator indexes
                // 2, 3 and 4. Only the siren has its own modality; the two customs share
                // "FxDigital".
                case ObjectTypes.ObjEnum.FnAlarmSiren:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_Alarm.Actuator_2_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                        objSignalInfo.sigProp.Modality = "FxDigitalSirenAlarm";
                        objSignalInfo.DefaultName = DefaultNames.FnAlarmSiren.Name;
                        objSignalInfo.Description = DefaultNames.FnAlarmSiren.Description;
                        break;
                    }

                case ObjectTypes.ObjEnum.FnAlarmCustom1:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_Alarm.Actuator_3_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                        objSignalInfo.sigProp.Modality = "FxDigital";
                        objSignalInfo.DefaultName = DefaultNames.FnAlarmCustom1.Name;
                        objSignalInfo.Description = DefaultNames.FnAlarmCustom1.Description;
                        break;
                    }

                    case ObjectTypes.ObjEnum.FnAlarmCustom2:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_Alarm.Actuator_4_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                        objSignalInfo.sigProp.Modality = "FxDigital";
                        objSignalInfo.DefaultName = DefaultNames.FnAlarmCustom2.Name;
                        objSignalInfo.Description = DefaultNames.FnAlarmCustom2.Description;
                        break;
                    }

            }

            // Attaches the filled signal to the sub-object before the variable name is set below.
            info.AddToFunctionSignalObject(objSignalInfo); //=> the signal's ordinal (0: No.1, 1: No.2, ...)

            // Set once after the switch because it is the same for all four sub-signals; it is
            // written to the objSignalInfo instance already handed to the add call.
            objSignalInfo.sigProp.SignalVarName = "FxAlarm";
            

            return info;
        }
    }
}
