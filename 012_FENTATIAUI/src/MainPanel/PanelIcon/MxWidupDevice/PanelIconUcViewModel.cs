/*
 * Keeps a panel icon's four step indicators and ten flag indicators in sync with a module's
 * StatusWidupDevice. The constructor builds the steps, fetches bit labels from the first mode of
 * the module's object type info and creates flags 0 to 9 with those labels. The OnReload override
 * then fills the steps from P0, P3, P4 and P5, with tooltips from GetTooltipWidup, and passes the
 * Flags value to every flag.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Step;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Widup.Device;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxWidupDevice
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Null for elements that are not modules, which turns OnReload into a no-op.
        /// </summary>
        private IModule _iMod;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            _iMod = iEle as IModule;

            Step0 = new Step();
            Step1 = new Step();
            Step2 = new Step();
            Step3 = new Step();

            IDictionary<int, string> signals = null;
            if (_iMod != null)
            {
                // Type info is keyed by the object type value plus one, so ObjectType 7 would
                // query 8.
                var typeInfo = ObjManager.GetObjectTypeInfo((int)_iMod.ObjectType + 1);
                if (typeInfo != null)
                {
                    var sig = typeInfo.ObjecModes.FirstOrDefault();
                    if (sig != null)
                    {
                        signals = sig.sigProp.BitLabels;
                    }
                }
            }

            Flag0 = new Flag(signals, 0);
            Flag1 = new Flag(signals, 1);
            Flag2 = new Flag(signals, 2);
            Flag3 = new Flag(signals, 3);
            Flag4 = new Flag(signals, 4);
            Flag5 = new Flag(signals, 5);
            Flag6 = new Flag(signals, 6);
            Flag7 = new Flag(signals, 7);
            Flag8 = new Flag(signals, 8);
            Flag9 = new Flag(signals, 9);
        }

        protected override void OnReload()
        {
            // Leaves all indicators unchanged when no StatusWidupDevice is available.
            var sta = _iMod?.GetStatusProperty() as StatusWidupDevice;
            if (sta == null)
            {
                return;
            }

            Step0.State = sta.P0.CurrentValue;
            Step0.Tooltip = StatusProgrammingHelper.GetTooltipWidup(Step0.State, 0);

            // Step numbers and status numbers differ here: Step1 shows P3, Step2 shows P4 and
            // Step3 shows P5, and each tooltip receives the status index 3, 4 or 5 rather than the
            // step number.
            Step1.State = sta.P3.CurrentValue;
            Step1.Tooltip = StatusProgrammingHelper.GetTooltipWidup(Step1.State, 3);

            Step2.State = sta.P4.CurrentValue;
            Step2.Tooltip = StatusProgrammingHelper.GetTooltipWidup(Step2.State, 4);

            Step3.State = sta.P5.CurrentValue;
            Step3.Tooltip = StatusProgrammingHelper.GetTooltipWidup(Step3.State, 5);

            // Every flag receives the same full flags value; its construction index decides what
            // it shows.
            Flag0.Update(sta.Flags.CurrentValue);
            Flag1.Update(sta.Flags.CurrentValue);
            Flag2.Update(sta.Flags.CurrentValue);
            Flag3.Update(sta.Flags.CurrentValue);
            Flag4.Update(sta.Flags.CurrentValue);
            Flag5.Update(sta.Flags.CurrentValue);
            Flag6.Update(sta.Flags.CurrentValue);
            Flag7.Update(sta.Flags.CurrentValue);
            Flag8.Update(sta.Flags.CurrentValue);
            Flag9.Update(sta.Flags.CurrentValue);
        }

        /// <summary>
        /// Created once in the constructor; a reload changes their State and Tooltip but not the
        /// instances themselves.
        /// </summary>
        public Step Step0 { get; }
        public Step Step1 { get; }
        public Step Step2 { get; }
        public Step Step3 { get; }

        public Flag Flag0 { get; }
        public Flag Flag1 { get; }
        public Flag Flag2 { get; }
        public Flag Flag3 { get; }
        public Flag Flag4 { get; }
        public Flag Flag5 { get; }
        public Flag Flag6 { get; }
        public Flag Flag7 { get; }
        public Flag Flag8 { get; }
        public Flag Flag9 { get; }
    }
}
