/*
 * Builds type descriptors for the motor function and its seven signals. Get returns the
 * function-level descriptor with part number and localized texts. GetSignal creates a descriptor
 * for the signal selected by objType and names FnMotor as provider. It fills one ObjectSignalInfo,
 * attaches it and applies the shared variable name. The signals fall into three kinds: a state
 * value bounded 1..6 with MotorEnum labels; four digital signals (movement, the 0 and 100 movement
 * signals, and Custom1); and two analog signals, Position and Tilt, bounded 0..100 with a unit
 * symbol and automatic resolution.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.EngUnit;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnMotor
    {
        /// <summary>
        /// Returns a new function descriptor with a fixed part number and localized name and
        /// description.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxMotor";
            obj.DefaultName = Function.Motor.DefaultNames.Name;
            obj.Description = Function.Motor.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // objType and ordinal reach the constructor as given, together with an empty string;
            // the ordinal is not checked here.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnMotor;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This is assigned before the switch, so it is shared by every branch and by an
            // unmatched objType.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An objType outside these seven cases yields an attached
            // signal with only the class and the variable name set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnMotorState:
                    signal.sigProp.SignalVarIndex = "01";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    // State values are bounded to 1..6 and paired with the MotorEnum state label
                    // map.
                    signal.sigProp.ValueMin = 1;
                    signal.sigProp.ValueMax = 6;
                    signal.sigProp.Modality = "FxState";
                    signal.sigProp.StateLabels = MotorEnum.GetMapState();
                    signal.DefaultName = Function.Motor.DefaultNames.SigState.Name;
                    signal.Description = Function.Motor.DefaultNames.SigState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMotorMovement:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Motor.DefaultNames.SigMovement.Name;
                    signal.Description = Function.Motor.DefaultNames.SigMovement.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMotorMovement0:
                    // Movement0 and Movement100 take consecutive indices 03 and 04, directly after
                    // the general Movement signal at 02.
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Motor.DefaultNames.SigMovement0.Name;
                    signal.Description = Function.Motor.DefaultNames.SigMovement0.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMotorMovement100:
                    signal.sigProp.SignalVarIndex = "04";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Motor.DefaultNames.SigMovement100.Name;
                    signal.Description = Function.Motor.DefaultNames.SigMovement100.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMotorCustom1:
                    // Custom1 takes index 05, between the digital movement signals and the analog
                    // Position (06) and Tilt (07).
                    signal.sigProp.SignalVarIndex = "05";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Motor.DefaultNames.SigCustom1.Name;
                    signal.Description = Function.Motor.DefaultNames.SigCustom1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMotorPosition:
                    signal.sigProp.SignalVarIndex = "06";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    // The unit label is fetched from the EngUnit singleton by the key "EngPer",
                    // with false as the second argument. The lookup runs on every call that builds
                    // Position or Tilt.
                    signal.sigProp.LabelUnit = EngUnit.EngUnit.Instance.GetSymbol("EngPer", false);
                    // Resolution is left to automatic selection, and the value is bounded to
                    // 0..100.
                    signal.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Auto;
                    signal.sigProp.ValueMin = 0;
                    signal.sigProp.ValueMax = 100;
                    signal.sigProp.Modality = "FxAnalog";
                    signal.DefaultName = Function.Motor.DefaultNames.SigPosition.Name;
                    signal.Description = Function.Motor.DefaultNames.SigPosition.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMotorTilt:
                    signal.sigProp.SignalVarIndex = "07";
                    // Tilt copies Position's unit, resolution, range and modality; only the index
                    // and localization key differ.
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    signal.sigProp.LabelUnit = EngUnit.EngUnit.Instance.GetSymbol("EngPer", false);
                    signal.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Auto;
                    signal.sigProp.ValueMin = 0;
                    signal.sigProp.ValueMax = 100;
                    signal.sigProp.Modality = "FxAnalog";
                    signal.DefaultName = Function.Motor.DefaultNames.SigTilt.Name;
                    signal.Description = Function.Motor.DefaultNames.SigTilt.Description;
                    break;
            }

            obj.AddToFunctionSignalObject(signal);
            // All motor signals share this variable name; SignalVarIndex separates them.
            signal.sigProp.SignalVarName = "FxMotor";

            return obj;
        }
    }
}
