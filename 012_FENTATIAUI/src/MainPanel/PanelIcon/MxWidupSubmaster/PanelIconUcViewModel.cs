/*
 * Keeps a panel icon's seven step indicators and four flag indicators in sync with a module's
 * StatusWidupSubmaster. At construction, the flag labels are taken from the bit labels of the
 * first mode in the module's object type info. The OnReload override copies P0–P6 into the steps,
 * with tooltips from GetTooltipWidupSubmasterUwpa, and passes the Flags value to each flag.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Step;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Widup.Submaster;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxWidupSubmaster
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        private readonly IModule _iMod;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            _iMod = iEle as IModule;

            Step0 = new Step();
            Step1 = new Step();
            Step2 = new Step();
            Step3 = new Step();
            Step4 = new Step();
            Step5 = new Step();
            Step6 = new Step();

            // Stays null if the element is not a module, its type info is missing or that info has
            // no modes.
            IDictionary<int, string> signals = null;
            if (_iMod != null)
            {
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

            // Four flags, with indices 0 to 3, all sharing the same label dictionary.
            Flag0 = new Flag(signals, 0);
            Flag1 = new Flag(signals, 1);
            Flag2 = new Flag(signals, 2);
            Flag3 = new Flag(signals, 3);
        }

        protected override void OnReload()
        {
            // A missing status, or one of another type, ends the reload early and leaves the
            // previous states and tooltips in place.
            var sta = _iMod?.GetStatusProperty() as StatusWidupSubmaster;
            if (sta == null)
            {
                return;
            }

            Step0.State = sta.P0.CurrentValue;
            // This helper takes the index first and then the state just assigned; step n maps to P
            // n.
            Step0.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(0, Step0.State);

            Step1.State = sta.P1.CurrentValue;
            Step1.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(1, Step1.State);

            Step2.State = sta.P2.CurrentValue;
            Step2.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(2, Step2.State);

            Step3.State = sta.P3.CurrentValue;
            Step3.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(3, Step3.State);

            Step4.State = sta.P4.CurrentValue;
            Step4.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(4, Step4.State);

            Step5.State = sta.P5.CurrentValue;
            Step5.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(5, Step5.State);

            Step6.State = sta.P6.CurrentValue;
            Step6.Tooltip = StatusProgrammingHelper.GetTooltipWidupSubmasterUwpa(6, Step6.State);

            // Each flag is handed the whole flags value; what it shows depends on its construction
            // index.
            Flag0.Update(sta.Flags.CurrentValue);
            Flag1.Update(sta.Flags.CurrentValue);
            Flag2.Update(sta.Flags.CurrentValue);
            Flag3.Update(sta.Flags.CurrentValue);
        }

        /// <summary>
        /// Get-only and set once in the constructor, so the bound instances persist across reloads.
        /// </summary>
        public Step Step0 { get; }
        public Step Step1 { get; }
        public Step Step2 { get; }
        public Step Step3 { get; }
        public Step Step4 { get; }
        public Step Step5 { get; }
        public Step Step6 { get; }

        public Flag Flag0 { get; }
        public Flag Flag1 { get; }
        public Flag Flag2 { get; }
        public Flag Flag3 { get; }
    }
}
