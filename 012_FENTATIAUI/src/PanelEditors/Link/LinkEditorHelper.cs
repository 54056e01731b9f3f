/*
 * Picks an editor for a link by its runtime type and builds action panel view models for a
 * function's commands. GetPanelData pairs each recognised link class with one user control and one
 * view model, and makes the view model the control's DataContext. It tests the types in a fixed
 * order and returns at the first match, so if one link class derives from another, the earlier
 * test wins. Only the trigger-state editor receives the optional signal. LoadCommand is
 * independent of GetPanelData and goes through the function rather than the link.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.Localization;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link.Push;
using FENTATIA.UI.PanelEditors.Link.State;
using FENTATIA.UI.PanelEditors.Link.Switch;
using FENTATIA.UI.PanelEditors.Link.Value;
using FENTATIA.UI.PanelEditors.Link.ValueTemperatureZone;
using FENTATIA.UI.PanelEditors.Link.DigitalOutput;
using FENTATIA.UI.PanelEditors.Link.Feedback;
using FENTATIA.UI.PanelEditors.Link.AlarmDigital;
using FENTATIA.UI.PanelEditors.Link.AlarmAnalog;
using System.Windows;
using FENTATIA.UI.PanelEditors.Link.TriggerPush;
using FENTATIA.UI.PanelEditors.Link.TriggerState;
using FENTATIA.UI.PanelEditors.Link.TriggerSwitch;
using FENTATIA.UI.PanelEditors.Link.TriggerValue;

namespace FENTATIA.UI.PanelEditors.Link
{
    public static class LinkEditorHelper
    {
        /// <summary>
        /// The caller receives a PanelData whose Uc is already bound to its Vm. An unknown or null
        /// link matches no test, because "is" is false for null, and the PanelData comes back
        /// exactly as its constructor left it.
        /// </summary>
        public static PanelData GetPanelData(BaseLink link, FnBase fun, ISignal iSig = null)
        {
            PanelData pd = new PanelData();

            if (link is LinkPush)
            {
                // Every branch follows the same three steps: create the control, create the view
                // model from the link and the function, then assign the DataContext so the
                // control's XAML bindings resolve against that view model.
                pd.Uc = new PushUc();
                pd.Vm = new PushViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if (link is LinkSwitch)
            {
                pd.Uc = new SwitchUc();
                pd.Vm = new SwitchViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if (link is LinkState)
            {
                pd.Uc = new StateUc();
                pd.Vm = new StateViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if (link is LinkValue)
            {
                pd.Uc = new ValueUc();
                pd.Vm = new ValueViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if (link is LinkValueTemperatureZone lnkval_tmpzn)
            {
                pd.Uc = new ValueTemperatureZoneUc();
                pd.Vm = new ValueTemperatureZoneViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }

            //digital signals
            else if (link is LinkFeedback)
            {
                pd.Uc = new FeedbackUc();
                pd.Vm = new FeedbackViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if (link is LinkOutput)
            {
                pd.Uc = new DigitalOutputUc();
                pd.Vm = new DigitalOutputViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
           
            else if (link is LinkAlarmDigital)
            {
                pd.Uc = new AlarmDigitalUc();
                pd.Vm = new AlarmDigitalViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if (link is LinkAlarmAnalog)
            {
                pd.Uc = new AlarmAnalogUc();
                pd.Vm = new AlarmAnalogViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }

            //trigger
            else if (link is LinkTriggerPush)
            {
                pd.Uc = new TriggerPushUc();
                pd.Vm = new TriggerPushViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if(link is LinkTriggerSwitch)
            {
                pd.Uc = new TriggerSwitchUc();
                pd.Vm = new TriggerSwitchViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if(link is LinkTriggerValue)
            {
                pd.Uc = new TriggerValueUc();
                pd.Vm = new TriggerValueViewModel(link, fun);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            else if(link is LinkTriggerState)
            {
                pd.Uc = new TriggerStateUc();
                // This is the only branch that forwards iSig. Every other view model is built from
                // the link and the function alone, so any signal passed in is ignored for those
                // types.
                pd.Vm = new TriggerStateViewModel(link, fun, iSig);
                pd.Uc.DataContext = pd.Vm;
                return pd;
            }
            // Reached only when no type test matched.
            return pd;
        }

        /// <summary>
        /// Builds an ActionPanelViewModel for the action that the function maps from cmdBase,
        /// tagged with the part number of the function's raw data. The view model is refreshed
        /// before it is returned. A null function returns null without touching cmdBase. The type
        /// and init arguments have no effect on the result.
        /// </summary>
        public static ActionPanelViewModel LoadCommand(FnBase fun, BaseAction cmdBase, string type = null, bool init = false)
        {
            ActionPanelViewModel vm = null;
            if (fun == null)
                return vm;
            // fun.GetAction resolves cmdBase to the action object the panel edits. The part number
            // comes from fun.RawFunction, so RawFunction must be non-null here.
            vm = new ActionPanelViewModel(fun.GetAction(cmdBase), fun.RawFunction.GetPartNumber(), fun);
            // Refresh runs once, before the caller receives the view model.
            vm.Refresh();
            return vm;
        }
    }
}
