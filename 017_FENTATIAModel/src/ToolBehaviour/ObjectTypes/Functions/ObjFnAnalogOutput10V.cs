/*
 * Describes the AnalogOutput10V function and its five signal sub-objects for the object-type
 * catalogue. Get returns the function's own entry. GetSignal creates an ObjectTypeInfo marked as a
 * signal function with FnAnalogOutput10V as provider. It then gives an ObjectSignalInfo the
 * Function class, fills its index, type flag, modality and localized names by objType, attaches
 * it, and names it "FxAnaOut10V". Only the state sub-signal gets a value range and state labels.
 */
using DefaultNames = FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnAnalogOutput10V
    {
        /// <summary>
        /// Parent entry for the function; its name and description come from the localization keys
        /// aliased as DefaultNames.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            return new ObjectTypeInfo
            {
                IsFunction = true,
                PartNumber = "FxAnalogOutput10V",
                DefaultName = DefaultNames.Name,
                Description = DefaultNames.Description
            };
        }

        /// <summary>
        /// objType selects the sub-signal to build; ordinal goes into the ObjectTypeInfo
        /// constructor unchanged.
        /// </summary>
        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            ObjectTypeInfo info = new ObjectTypeInfo(objType, ordinal)   // create subfunction info object
            {
                IsSignalFunction = true,
                ProviderObj = ObjectTypes.ObjEnum.FnAnalogOutput10V
            };

            ObjectSignalInfo objSignalInfo = new ObjectSignalInfo();
            // The Function class is common to every sub-signal, so it is set once before the
            // switch.
            objSignalInfo.sigProp.SigClass = (int)ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalClassEnum.Function;

            // Any objType without a case keeps only the class set above and the variable name set
            // after the add.
            switch (objType)
            {
                // The state sub-signal is bound to actuator 2 while the value sub-signal below
                // uses actuator 1, so the order of cases does not follow actuator numbering.
                case ObjectTypes.ObjEnum.FnAnalogOutput10VState:
                    {
                        
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_AnalogOutput10V.Actuator_2_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                        // State values run 1 through 3 and are labelled by
                        // AnalogOutput10VEnum.GetMapState.
                        objSignalInfo.sigProp.ValueMin = 1;
                        objSignalInfo.sigProp.ValueMax = 3;
                        objSignalInfo.sigProp.Modality = "FxState";
                        objSignalInfo.sigProp.StateLabels = AnalogOutput10VEnum.GetMapState();
                        objSignalInfo.DefaultName = DefaultNames.FnAnalogOutput10VState.Name;
                        objSignalInfo.Description = DefaultNames.FnAnalogOutput10VState.Description;
                        break;
                    }
                case ObjectTypes.ObjEnum.FnAnalogOutput10VValue:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_AnalogOutput10V.Actuator_1_Index;
                        // The value sub-signal is the only analog one here, using the
                        // DefaultFxAnalog flag and the "FxAnalog" modality.
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                        objSignalInfo.sigProp.Modality = "FxAnalog";
                        objSignalInfo.DefaultName = DefaultNames.FnAnalogOutput10VValue.Name;
                        objSignalInfo.Description = DefaultNames.FnAnalogOutput10VValue.Description;
                        break;
                    }
                    
                // Both error sub-signals are digital and point at the same index,
                // Actuator_11_Index; they differ only in their localized name and description.
                case ObjectTypes.ObjEnum.FnAnalogOutput10VErrorWrite:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_AnalogOutput10V.Actuator_11_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                        objSignalInfo.sigProp.Modality = "FxDigital";
                        objSignalInfo.DefaultName = DefaultNames.FnAnalogOutput10VErrorWrite.Name;
                        objSignalInfo.Description = DefaultNames.FnAnalogOutput10VErrorWrite.Description;
                        break;
                    }

                case ObjectTypes.ObjEnum.FnAnalogOutput10VErrorInput:
                    {
                        objSignalInfo.sigProp.SignalVarIndex = Model.Functions.Fn_AnalogOutput10V.Actuator_11_Index;
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                        objSignalInfo.sigProp.Modality = "FxDigital";
                        objSignalInfo.DefaultName = DefaultNames.FnAnalogOutput10VErrorInput.Name;
                        objSignalInfo.Description = DefaultNames.FnAnalogOutput10VErrorInput.Description;
                        break;
                    }

                case ObjectTypes.ObjEnum.FnAnalogOutput10VCustom1:
                    {
                        // Unlike the other cases, this index is given as a literal string rather
                        // than as an Fn_AnalogOutput10V constant.
                        objSignalInfo.sigProp.SignalVarIndex = "03";
                        objSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                        objSignalInfo.sigProp.Modality = "FxDigital";
                        objSignalInfo.DefaultName = DefaultNames.FnAnalogOutput10VCustom1.Name;
                        objSignalInfo.Description = DefaultNames.FnAnalogOutput10VCustom1.Description;
                        break;
                    }

            }

            info.AddToFunctionSignalObject(objSignalInfo); //=> the signal's ordinal (0: No.1, 1: No.2, ...)

            // Shared by every sub-signal of this function, so it is set once after the switch, on
            // the instance already passed to the add call.
            objSignalInfo.sigProp.SignalVarName = "FxAnaOut10V";

            return info;
        }
    }
}
