/*
 * Switches a signal row to another phase in one of two ways: by choosing one of the three phase
 * modes of its object type, or by replacing it with the equivalent single-phase object type. It
 * then rewrites the signal's phase, variable settings and default name and refreshes the row
 * through RowHelper.
 */
using FENTATIA.Assets;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// Helper class for the ModuleManagerView.
    /// <para>
    /// 1. Edit a signal phase using a combobox from modulemanager.<br/>
    /// </para>
    /// </summary>
    public static class ModuleAddedHelper
    {
        #region Methods

        /// <summary>
        /// Change the phase of the signal to be used.
        /// <para>
        /// It will be applied from edit in the EditFormFragment.<br/>
        /// It will be applied from a comboBox in the ProjectItems.
        /// </para>
        /// </summary>
        /// <param name="phase"></param>
        /// <param name="row"></param>
        /// <param name="vm"></param>
        public static void ChangeRowPhase(int phase, ProjectItem row, ProjectItemsViewModel vm)
        {
            if (row == null)
            {
                return;
            }

            // An object type with exactly 3 modes holds one mode per phase; any other count takes
            // the else path.
            ObjectTypeInfo otInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((int)row.Signal.ObjectType);
            if (otInfo.ObjecModes.Count == 3)
            {
                // Phases outside 1 to 3 are ignored. A phase maps to mode index phase - 1, so
                // phase 2 uses ObjecModes[1].
                if (phase is < 1 or > 3)
                {
                    return;
                }

                ObjectSignalInfo osigInfo = otInfo.ObjecModes[phase - 1];

                row.SelectedPhase = phase;

                // VarName stays as it is here. Only the phase, VarType and VarIndex take the
                // mode's values, and the default name is derived from all three.
                row.Signal.GetSignalProperty().PhaseId.Value = phase;
                row.Signal.GetSignalProperty().VarType.Value = osigInfo.sigProp.SignalVarType;
                row.Signal.GetSignalProperty().VarIndex.Value = osigInfo.sigProp.SignalVarIndex;

                string newName = ObjectTypeManager.Instance.GetDefaultNameFromVarNameVarType(
                    row.Signal.GetSignalProperty().VarName.Value,
                    row.Signal.GetSignalProperty().VarType.Value,
                    row.Signal.GetSignalProperty().VarIndex.Value);
                row.Signal.UpdateDefaultName(newName);

                // Refresh comes last so the row shows the updated signal.
                RowHelper.Refresh(row, vm);
            }
            else
            {
                // The signal's identifier is mapped to its single-phase equivalent for the given
                // phase, and that variable name is mapped to a Standard object type.
                string eqVar = DctVarHelper.GetEquivalentMonophase(row.Signal.GetIdentifier(), phase);
                ObjEnum obj = ObjectTypeManager.Instance.GetObjectTypeFromDctVarName(eqVar, GroupType.Standard);
                ObjectTypeInfo otInfoNew = ObjectTypeManager.Instance.GetObjectTypeInfo((int)obj);
                // Nothing changes when no object type info exists for the result.
                if (otInfoNew != null)
                {
                    // The signal takes the new object type's identity, and its variable settings
                    // come from that type's first mode.
                    row.Signal.SetIdentifier(otInfoNew.Identity);

                    row.SelectedPhase = phase;

                    row.Signal.GetSignalProperty().PhaseId.Value = phase;
                    row.Signal.GetSignalProperty().VarName.Value = otInfoNew.ObjecModes[0].sigProp.SignalVarName;
                    row.Signal.GetSignalProperty().VarType.Value = otInfoNew.ObjecModes[0].sigProp.SignalVarType;
                    row.Signal.GetSignalProperty().VarIndex.Value = otInfoNew.ObjecModes[0].sigProp.SignalVarIndex;

                    string newName = ObjectTypeManager.Instance.GetDefaultNameFromVarNameVarType(
                        row.Signal.GetSignalProperty().VarName.Value,
                        row.Signal.GetSignalProperty().VarType.Value,
                        row.Signal.GetSignalProperty().VarIndex.Value);
                    row.Signal.UpdateDefaultName(newName);

                    RowHelper.Refresh(row, vm);
                }
            }
        }

        #endregion Methods
    }
}
