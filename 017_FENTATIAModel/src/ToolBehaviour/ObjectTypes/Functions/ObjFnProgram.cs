/*
 * Builds the program function's descriptor and its single digital status signal. GetSignal has no
 * switch: whatever objType is passed, it builds the same signal at index 01, though objType and
 * ordinal still reach the constructor.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnProgram
    {
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxProgram";
            obj.DefaultName = Function.Program.DefaultNames.Name;
            obj.Description = Function.Program.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnProgram;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            signal.sigProp.SigClass = 4;

            // These values are fixed for every call, and the variable name is set before the
            // signal is attached.
            signal.sigProp.SignalVarIndex = "01";
            signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
            signal.sigProp.Modality = "FxDigital";
            signal.DefaultName = Function.Program.DefaultNames.FnMainStatus.Name;
            signal.Description = Function.Program.DefaultNames.FnMainStatus.Description;
            signal.sigProp.SignalVarName = "FxProgram";

            obj.AddToFunctionSignalObject(signal);

            return obj;
        }
    }
}
