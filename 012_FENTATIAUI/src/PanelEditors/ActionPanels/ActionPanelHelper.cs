/*
 * Chooses and prepares the editor panel for an action by testing the action's runtime type against
 * a fixed list of action classes and creating the matching user control. On a match it builds a
 * new control and passes the action, the name string, the parent action panel view model and the
 * optional function to that control's view model through BindOption, then returns the control. The
 * checks run in a fixed order and the first match wins, so a type that passes more than one test
 * gets the earlier panel.
 */
#region
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelAlarmCounter;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelArgument;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelComparator;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelInt;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMath;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMotor;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMultistate;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelSmartLight;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelTemperatureZone;
using FENTATIA.Model.Annotations;
#endregion //

namespace FENTATIA.UI.PanelEditors.ActionPanels
{
    /// <summary>
    /// Класс для выбора панели для выполнения действия исходя из типа действия
    /// </summary>
    public static class ActionPanelHelper
    {
        /// <summary>
        /// Returns null when the action is null, when pn is null or empty, or when no listed type
        /// matches, so callers must handle a missing panel. The fun argument may be null and is
        /// passed on unchanged. Every branch calls BindOption with the same four arguments, and an
        /// action type with no branch here gets no panel.
        /// </summary>
        public static IActionPanel GetActionPanel(BaseAction cmd, string pn, ActionPanelViewModel avm, [CanBeNull] Model.Core.Functions.FnBase fun)
        {
            if (cmd == null) return null;
            if (string.IsNullOrEmpty(pn)) return null;

            if (cmd is ActionInt)
            {
                var uc = new ActionPanelIntUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionWithArgument)
            {
                var uc = new ActionPanelArgumentUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionComparator)
            {
                var uc = new ActionPanelComparatorUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionSmartLight)
            {
                var uc = new ActionPanelSmartLightUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionTemperatureZone)
            {
                var uc = new ActionPanelTemperatureZoneUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionMotor)
            {
                var uc = new ActionPanelMotorUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionAlarmCounter)
            {
                var uc = new ActionPanelAlarmCounterUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionMath)
            {
                var uc = new ActionPanelMathUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            if (cmd is ActionMultistate)
            {
                var uc = new ActionPanelMultistateUc();
                uc.Vm.BindOption(cmd, pn, avm, fun);
                return uc;
            }
            // Reached by any action whose type matches none of the checks above.
            return null;
        }
    }
}
