/*
 * Builds a module presence signal: fetches the "Status" signal info, sets its name, type flag,
 * icon and two state labels, and wraps it in an ObjectTypeInfo called "DiagStatus".
 */
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using SP = FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;
using System.Collections.Generic;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals
{
    public static class ObjSigDiagnostic
    {

        public static ObjectTypeInfo GetPresence(ObjectTypes.ObjEnum providerObj, int ordinal, int icon = 0)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Status");
            om.sigProp.SignalVarName = "Status";
            om.sigProp.TypeFlag = ObjectTypes.DefaultDiagBits;

            // icon 1 selects the DALI diagnostic picture; 0 and every other value fall through to
            // the module-connected one.
            switch(icon)
            {
                case 0:
                default:
                    om.sigProp.Icon = "Signals/Diagnostic/ModuleConnected.svg";
                    break;

                case 1:
                    om.sigProp.Icon = "Signals/Diagnostic/DiagnosticDali.svg";

                    break;
            }
            
            // State 0 maps to communication error and state 1 to communication OK.
            om.sigProp.StateLabels = new Dictionary<int, string>() { { 0, Localization.Keys.Signal.Properties.Global.StatusCommunicationError }, { 1, Localization.Keys.Signal.Properties.Global.StatusCommunicationOk } };

            var oi = new ObjectTypeInfo(providerObj, ordinal, "DiagStatus");
            oi.AddToModuleSignalObject(om);

            return oi;
        }

    }
}
