/*
 * Builds type descriptors for the intruder zone function and its six signals. Get returns the
 * function-level descriptor with its part number and localized name and description. GetSignal
 * creates a new descriptor for the signal chosen by objType and records FnIntruderZone as its
 * provider. It sets up one ObjectSignalInfo per call through the switch, attaches it, and assigns
 * the common variable name. The layout mirrors the intruder main builder, with a smaller state
 * range and zone-specific modality strings.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnIntruderZone
    {
        /// <summary>
        /// Returns a new function descriptor with a fixed part number and localized name and
        /// description.
        /// </summary>
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxIntruderZone";
            obj.DefaultName = Function.Alarm.IntruderZone.DefaultNames.Name;
            obj.Description = Function.Alarm.IntruderZone.DefaultNames.Description;

            return obj;
        }

        public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
        {
            // objType and ordinal are forwarded to the constructor with an empty string; the
            // ordinal is not validated here.
            ObjectTypeInfo obj = new ObjectTypeInfo(objType, ordinal, "");

            obj.IsSignalFunction = true;
            obj.ProviderObj = ObjectTypes.ObjEnum.FnIntruderZone;
            ObjectSignalInfo signal = new ObjectSignalInfo();
            // This shared class is set ahead of the switch, so it holds for every branch and for
            // an unmatched objType.
            signal.sigProp.SigClass = 4;

            // There is no default branch. An unknown objType still produces an attached signal
            // with only the class and the variable name filled in.
            switch (objType)
            {
                case ObjectTypes.ObjEnum.FnIntruderZoneMain:
                    signal.sigProp.SignalVarIndex = "01";
                    // Main carries the state type flag with the zone-specific modality. Its values
                    // are limited to 1..18 and labelled through IntruderZoneEnum's state map.
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                    signal.sigProp.ValueMin = 1;
                    signal.sigProp.ValueMax = 18;
                    signal.sigProp.Modality = "FxAnalogIntruderZone";
                    signal.sigProp.StateLabels = IntruderZoneEnum.GetMapState();
                    signal.DefaultName = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneMain.Name;
                    signal.Description = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneMain.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderZoneSiren:
                    signal.sigProp.SignalVarIndex = "02";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    // Siren is a digital signal with its own modality string; the custom signals
                    // use the generic "FxDigital".
                    signal.sigProp.Modality = "FxDigitalSirenIntruderZone";
                    signal.DefaultName = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneSiren.Name;
                    signal.Description = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneSiren.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderZoneCustom1:
                    // Custom1 to Custom4 differ only by consecutive indices 03..06 and by their
                    // localization keys.
                    signal.sigProp.SignalVarIndex = "03";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom1.Name;
                    signal.Description = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom1.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderZoneCustom2:
                    signal.sigProp.SignalVarIndex = "04";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom2.Name;
                    signal.Description = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom2.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderZoneCustom3:
                    signal.sigProp.SignalVarIndex = "05";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom3.Name;
                    signal.Description = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom3.Description;
                    break;
                case ObjectTypes.ObjEnum.FnIntruderZoneCustom4:
                    signal.sigProp.SignalVarIndex = "06";
                    signal.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
                    signal.sigProp.Modality = "FxDigital";
                    signal.DefaultName = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom4.Name;
                    signal.Description = Function.Alarm.IntruderZone.DefaultNames.FnIntruderZoneCustom4.Description;
                    break;
            }

            obj.AddToFunctionSignalObject(signal);
            // Every zone signal shares this variable name and is distinguished by SignalVarIndex.
            signal.sigProp.SignalVarName = "FxIntZone";

            return obj;
        }
    }
}
