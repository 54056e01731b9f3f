/*
 * Builds type descriptors for the intruder main function and its six signals. Get returns the
 * function-level descriptor with its part number and localized name and description. GetSignal
 * creates a new descriptor for the signal named by objType and marks FnIntruderMain as its
 * provider. It configures one ObjectSignalInfo in the switch, attaches it, and names it with the
 * shared variable name. Nothing is cached, so repeated calls with the same arguments give separate
 * but equal-valued objects.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnIntruderMain
    {
        /// <summary>
        /// Returns a new function descriptor with a fixed part number and texts looked up from
        /// localization keys.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxIntruderMain";
            obj.DefaultName = Function.Alarm.IntruderMain.DefaultNames.Name;
            obj.Description = Function.Alarm.IntruderMain.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // The caller's ordinal is handed to the constructor unchanged with objType and an
            // empty string.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnIntruderMain;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This is set before the switch so that every signal, including one with an unmatched
            // objType, shares this class.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An objType not listed here still yields a descriptor
            // whose attached signal has only the class and the variable name set.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnIntruderMainMain:
                    signal.sigProp.SignalVarIndex = "01";
                    // Main uses the state type flag but its own modality string,
                    // "FxAnalogIntruderMain". Its values are bounded to 1..21 and labelled by
                    // IntruderMainEnum's state map.
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    signal.sigProp.ValueMin = 1;
                    signal.sigProp.ValueMax = 21;
                    signal.sigProp.Modality = "FxAnalogIntruderMain";
                    signal.sigProp.StateLabels = IntruderMainEnum.GetMapState();
                    signal.DefaultName = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainMain.Name;
                    signal.Description = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderMainSiren:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    // Siren is digital but has a dedicated modality, unlike the plain "FxDigital"
                    // of the custom signals.
                    signal.sigProp.Modality = "FxDigitalSirenIntruderMain";
                    signal.DefaultName = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainSiren.Name;
                    signal.Description = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainSiren.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderMainCustom1:
                    // Custom1 through Custom4 are identical digital outputs that differ only by
                    // consecutive indices 03..06 and by localization key.
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom1.Name;
                    signal.Description = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderMainCustom2:
                    signal.sigProp.SignalVarIndex = "04";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom2.Name;
                    signal.Description = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom2.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderMainCustom3:
                    signal.sigProp.SignalVarIndex = "05";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom3.Name;
                    signal.Description = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom3.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderMainCustom4:
                    signal.sigProp.SignalVarIndex = "06";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom4.Name;
                    signal.Description = Function.Alarm.IntruderMain.DefaultNames.FnIntruderMainCustom4.Description;
                    break;
            }

            obj.AddToFunctionSignalObject(signal);
            // All six signals share this variable name; SignalVarIndex alone tells them apart.
            signal.sigProp.SignalVarName = "FxIntMain";

            return obj;
        }
    }
}
