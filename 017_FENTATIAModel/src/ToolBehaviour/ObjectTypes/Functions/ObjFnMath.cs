/*
 * Builds type descriptors for the math function and its four result signals. Get returns the
 * function-level descriptor. GetSignal builds a descriptor for one of Main1..Main4 with provider
 * FnMath. It fills the signal in the switch, sets the variable name, attaches the signal and
 * allows Tag1 changes. All four signals share the math type flag, analog modality and a symmetric
 * range of -32000..32000, differing only by index and localization key.
 */
using System;
using FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnMath
    {
        /// <summary>
        /// Returns a new function descriptor with a fixed part number and localized name and
        /// description.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxMath";
            obj.DefaultName = Function.Math.DefaultNames.Name;
            obj.Description = Function.Math.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // The caller's objType and ordinal go to the constructor unchanged, with an empty
            // string.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnMath;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This is set before the switch, so it applies to every signal this method builds.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An objType other than Main1..Main4 leaves the index,
            // flag, range and names unset, but the signal is still named and attached.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnMathMain1:
                    signal.sigProp.SignalVarIndex = "01";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
                    signal.sigProp.Modality = "FxAnalog";
                    // The range is symmetric, from -32000 to 32000, and is repeated identically in
                    // all four cases.
                    signal.sigProp.ValueMin = -32000;
                    signal.sigProp.ValueMax = 32000;
                    signal.DefaultName = Function.Math.DefaultNames.FnMathMain1.Name;
                    signal.Description = Function.Math.DefaultNames.FnMathMain1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMathMain2:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
                    signal.sigProp.Modality = "FxAnalog";
                    signal.sigProp.ValueMin = -32000;
                    signal.sigProp.ValueMax = 32000;
                    signal.DefaultName = Function.Math.DefaultNames.FnMathMain2.Name;
                    signal.Description = Function.Math.DefaultNames.FnMathMain2.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMathMain3:
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
                    signal.sigProp.Modality = "FxAnalog";
                    signal.sigProp.ValueMin = -32000;
                    signal.sigProp.ValueMax = 32000;
                    signal.DefaultName = Function.Math.DefaultNames.FnMathMain3.Name;
                    signal.Description = Function.Math.DefaultNames.FnMathMain3.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMathMain4:
                    signal.sigProp.SignalVarIndex = "04";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
                    signal.sigProp.Modality = "FxAnalog";
                    signal.sigProp.ValueMin = -32000;
                    signal.sigProp.ValueMax = 32000;
                    signal.DefaultName = Function.Math.DefaultNames.FnMathMain4.Name;
                    signal.Description = Function.Math.DefaultNames.FnMathMain4.Description;
                    break;
            }

            // Here the variable name is assigned before the signal is attached, so the signal
            // already carries it when passed to AddToFunctionSignalObject.
            signal.sigProp.SignalVarName = "FxMath";
            obj.AddToFunctionSignalObject(signal);

            // Set after the switch, so every descriptor from this method allows Tag1 changes,
            // whichever branch ran.
            obj.CanChangeSignalTag1 = true;

            return obj;
        }
    }
}
