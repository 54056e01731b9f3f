/*
 * Builds type descriptors for the DCT output multistate function and its signals. Get returns the
 * function-level ObjectTypeInfo. GetSignal creates a fresh ObjectTypeInfo for one signal chosen by
 * objType. It fills a single ObjectSignalInfo with the variable index, type flag, modality,
 * optional range and labels, then attaches it. Neither method keeps state, so every call returns
 * new objects and calls may come in any order.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnDctOutputMultistate
    {
        /// <summary>
        /// Returns a new descriptor flagged as a function, with the fixed part number and a name
        /// and description taken from localization keys.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxDctOutputMultistate";
            obj.DefaultName = Function.DctOutputMultistate.DefaultNames.Name;
            obj.Description = Function.DctOutputMultistate.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // The ordinal is passed unchecked to the constructor, together with objType and an
            // empty string.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnDctOutputAnalog;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This is set before the switch, so every signal gets this class, including one whose
            // objType matches no case.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An objType outside these four cases leaves the index,
            // type flag, modality and names unset, yet the signal is still attached and given a
            // variable name below.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnDctOutputMultistateState:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    // The State signal is bounded to 1..3 and is paired with the state label map
                    // from DctOutputAnalogEnum.
                    signal.sigProp.ValueMin = 1;
                    signal.sigProp.ValueMax = 3;
                    signal.sigProp.Modality = "FxState";
                    signal.sigProp.StateLabels = DctOutputAnalogEnum.GetMapState();
                    signal.DefaultName = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateState.Name;
                    signal.Description = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateState.Description;
                    break;
                case ObjectTypes.ObjEnum.FnDctOutputMultistateValue:
                    signal.sigProp.SignalVarIndex = "01";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
                    signal.sigProp.Modality = "FxAnalog";
                    signal.DefaultName = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateValue.Name;
                    signal.Description = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateValue.Description;
                    break;
                case ObjectTypes.ObjEnum.FnDctOutputMultistateErrorWrite:
                    signal.sigProp.SignalVarIndex = "11";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateErrorWrite.Name;
                    signal.Description = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateErrorWrite.Description;
                    break;
                case ObjectTypes.ObjEnum.FnDctOutputMultistateCustom1:
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateCustom1.Name;
                    signal.Description = Function.DctOutputMultistate.DefaultNames.FnDctOutputMultistateCustom1.Description;
                    break;
            }

            obj.AddToFunctionSignalObject(signal);
            // Every signal from this method shares this variable name and differs only by
            // SignalVarIndex.
            signal.sigProp.SignalVarName = "FxAnaOutDct";

            return obj;
        }
    }
}
