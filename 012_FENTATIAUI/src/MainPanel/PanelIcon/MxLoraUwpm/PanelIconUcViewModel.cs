// ReSharper disable once CheckNamespace

using System.Windows.Controls;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Step;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxLoraUwpm
{
    /// <summary>
    /// Builds six step indicators and three flags for the MxLoraUwpm icon and refreshes them from a
    /// StatusLoraUwpm status on reload.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// This is null for an element that is not a module, so OnReload does nothing in that case.
        /// </summary>
        private readonly Model.Core.Modules.IModule _iMod;
        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            _iMod = iEle as Model.Core.Modules.IModule;

            // The six steps correspond in order to the status values P0 to P5.
            Step0 = new Step();
            Step1 = new Step();
            Step2 = new Step();
            Step3 = new Step();
            Step4 = new Step();
            Step5 = new Step();
            
            // The flags use fixed localization keys with the single-bit values 1, 2 and 4, the
            // three lowest bits.
            Flag0 = new Flag(Localization.Keys.Module.Status.Programming, 1);
            Flag1 = new Flag(Localization.Keys.Module.Status.NotConnected, 2);
            Flag2 = new Flag(Localization.Keys.Module.Status.SomeModuleErr, 4);
        }

        protected override void OnReload()
        {
            // If the status is not a StatusLoraUwpm, the method returns early and leaves all
            // components unchanged.
            if(_iMod?.GetStatusProperty() is not ObjectModel.OptionModels.Modules.Status.Lora.LoraUwpm.StatusLoraUwpm sta) return;

            Step0.State = sta.P0.CurrentValue;
            // The helper takes the zero-based step index first and then the state just assigned,
            // so Step5 passes 5. Assigning State first keeps the tooltip in step with the new
            // value.
            Step0.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpm(0, Step0.State);

            Step1.State = sta.P1.CurrentValue;
            Step1.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpm(1, Step1.State);
            
            Step2.State = sta.P2.CurrentValue;
            Step2.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpm(2, Step2.State);
            
            Step3.State = sta.P3.CurrentValue;
            Step3.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpm(3, Step3.State);
            
            Step4.State = sta.P4.CurrentValue;
            Step4.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpm(4, Step4.State);
            
            Step5.State = sta.P5.CurrentValue;
            Step5.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpm(5, Step5.State);
            
            // Each of the three flags receives the same whole flags value.
            Flag0.Update(sta.Flags.CurrentValue);
            Flag1.Update(sta.Flags.CurrentValue);
            Flag2.Update(sta.Flags.CurrentValue);
        }

        #region Components

        /// <summary>
        /// These are get-only and set in the constructor, so the same objects persist across
        /// reloads.
        /// </summary>
        public Step Step0 { get; }
        public Step Step1 { get; }
        public Step Step2 { get; }
        public Step Step3 { get; }
        public Step Step4 { get; }
        public Step Step5 { get; }
        
        public Flag Flag0 { get; }
        public Flag Flag1 { get; }
        public Flag Flag2 { get; }

        #endregion
    }
}
