/*
 * Builds type descriptors for the multigate function and its four digital outputs. Get returns the
 * function-level descriptor with its part number and localized name and description. GetSignal
 * makes a new descriptor for the output chosen by objType and names FnMultigate as provider. It
 * configures one ObjectSignalInfo, attaches it and then sets the shared variable name. The outputs
 * Main1..Main4 are identical apart from the indices 01..04 and their localization keys.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnMultigate
    {
        /// <summary>
        /// Returns a new function descriptor with a fixed part number and localized texts.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxMultigate";
            obj.DefaultName = Function.Multigate.DefaultNames.Name;
            obj.Description = Function.Multigate.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // The ordinal passes straight to the constructor with objType and an empty string,
            // without a range check.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnMultigate;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This is set ahead of the switch, so it applies to every output, including an
            // unmatched objType.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An objType other than Main1..Main4 still yields an
            // attached signal that has only the class and the variable name.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnMultigateMain1:
                    signal.sigProp.SignalVarIndex = "01";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Multigate.DefaultNames.FnMultigateMain1.Name;
                    signal.Description = Function.Multigate.DefaultNames.FnMultigateMain1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMultigateMain2:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Multigate.DefaultNames.FnMultigateMain2.Name;
                    signal.Description = Function.Multigate.DefaultNames.FnMultigateMain2.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMultigateMain3:
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Multigate.DefaultNames.FnMultigateMain3.Name;
                    signal.Description = Function.Multigate.DefaultNames.FnMultigateMain3.Description;
                    break;
                case ObjectTypes.ObjEnum.FnMultigateMain4:
                    signal.sigProp.SignalVarIndex = "04";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Multigate.DefaultNames.FnMultigateMain4.Name;
                    signal.Description = Function.Multigate.DefaultNames.FnMultigateMain4.Description;
                    break;
            }

            obj.AddToFunctionSignalObject(signal);
            // The four outputs share this variable name and are told apart by SignalVarIndex.
            signal.sigProp.SignalVarName = "FxMultigate";

            return obj;
        }
    }
}
