/*
 * Provides static helpers that link a StepEditorRow to its action panel. The panel is built from
 * the row's function and stored command. An action is read from the open panel when one exists,
 * and otherwise from the stored CmdBase. Delay and action are copied between rows as selected by
 * bit flags.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.PanelEditors.Link;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor
{
    public static class StepEditorHelper
    {
        public static void InitVisibility(StepEditorRow vm)
        {
            if (vm == null)
                return;

            // The panel is loaded from the row's function and stored command with null and false
            // options.
            vm.ActionPanel = LinkEditorHelper.LoadCommand(vm.Function, vm.CmdBase, null, false);

            // The part number is compared with an exact string; only on a match is the panel's
            // part number replaced.
            if (vm.Function.RawFunction.GetPartNumber() == "FxSmartLight")
                vm.ActionPanel.PartNumber = "FxSmartLightSequence";
        }

        public static BaseAction GetAction(StepEditorRow vm)
        {
            if (vm == null)
                return null;

            if (vm.Function == null)
                return null;

            // still in edit mode
            if (vm.ActionPanel != null)
                return vm.ActionPanel.SaveAndGetCommand();

            // save mode
            return vm.CmdBase;
        }

        /// <summary>
        /// Bit 1 of type copies the delay and bit 2 copies the action: type 1 copies only the
        /// delay, 2 only the action, and 3 both.
        /// </summary>
        public static void Copy(StepEditorRow source, StepEditorRow dest, int type)
        {
            if (source == null || dest == null)
                return;

            if ((type & 1) > 0)
                dest.StepDelay = source.StepDelay;

            if ((type & 2) == 0)
                return;

            // for Copy Mode 
            if (source.ActionPanel == null)
                InitVisibility(source);
            if (dest.ActionPanel == null)
                InitVisibility(dest);
            source.ActionPanel.CreatePanel();
            dest.ActionPanel.CopyFrom(source.ActionPanel);
        }
    }
}
