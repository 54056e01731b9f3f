// ReSharper disable once CheckNamespace

using System.Windows.Controls;
using System.Windows.Markup;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Step;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxLoraUwpa
{
    public partial class PanelIconUc : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the matching XAML; no status is read
        /// here.
        /// </summary>
        public PanelIconUc()
        {
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Drives seven step indicators and nine flags for the MxLoraUwpa icon from a StatusLoraUwpa
    /// status.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// This is null when the element is not a module, and OnReload then returns immediately.
        /// </summary>
        private readonly Model.Core.Modules.IModule _iMod;
        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            _iMod = iEle as Model.Core.Modules.IModule;

            // The seven steps map one to one onto the status values P0 to P6 in OnReload.
            Step0 = new Step();
            Step1 = new Step();
            Step2 = new Step();
            Step3 = new Step();
            Step4 = new Step();
            Step5 = new Step();
            Step6 = new Step();
            
            // The labels are fixed localization keys, not looked up by object type. The second
            // argument is a one-bit pattern that doubles per flag: 1, 2, 4 and so on up to 128 for
            // Flag7.
            Flag0 = new Flag(Localization.Keys.Module.Status.Lora.Flag.Joining, 0b_0000_0001);
            Flag1 = new Flag(Localization.Keys.Module.Status.Lora.Flag.DataReceiving, 0b_0000_0010);
            Flag2 = new Flag(Localization.Keys.Module.Status.Lora.Flag.JoinErr, 0b_0000_0100);
            Flag3 = new Flag(Localization.Keys.Module.Status.Lora.Flag.PayloadErr, 0b_0000_1000);
            Flag4 = new Flag(Localization.Keys.Module.Status.Lora.Flag.DataTimeout, 0b_0001_0000);
            Flag5 = new Flag(Localization.Keys.Module.Status.Lora.Flag.MeterAutoscan, 0b_0010_0000);
            Flag6 = new Flag(Localization.Keys.Module.Status.Lora.Flag.MeterNotConected, 0b_0100_0000);
            Flag7 = new Flag(Localization.Keys.Module.Status.Lora.Flag.MeterErrType, 0b_1000_0000);
            // Flag8 uses a ninth bit, 0b_1_0000_0000 = 256, above the low byte that Flag0 to Flag7
            // cover.
            Flag8 = new Flag(Localization.Keys.Module.Status.Lora.Flag.MeterNotConected, 0b_1_0000_0000);
        }

        protected override void OnReload()
        {
            // Unless the status is a StatusLoraUwpa, the method returns and every step and flag
            // keeps its last value.
            if(_iMod?.GetStatusProperty() is not ObjectModel.OptionModels.Modules.Status.Lora.LoraUwpa.StatusLoraUwpa sta) return;

            Step0.State = sta.P0.CurrentValue;
            // Unlike the other icons, this helper takes the state first and a step number counted
            // from one, so Step0 passes 1 and Step6 passes 7. State is assigned before the tooltip
            // reads it.
            Step0.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step0.State, 1);

            Step1.State = sta.P1.CurrentValue;
            Step1.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step1.State, 2);
            
            Step2.State = sta.P2.CurrentValue;
            Step2.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step2.State, 3);
            
            Step3.State = sta.P3.CurrentValue;
            Step3.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step3.State, 4);
            
            Step4.State = sta.P4.CurrentValue;
            Step4.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step4.State, 5);
            
            Step5.State = sta.P5.CurrentValue;
            Step5.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step5.State, 6);
            
            
            Step6.State = sta.P6.CurrentValue;
            Step6.Tooltip = StatusProgrammingHelper.GetTooltipLoraUwpa(Step6.State, 7);
            
            // All nine flags are given the same whole flags value.
            Flag0.Update(sta.Flags.CurrentValue);
            Flag1.Update(sta.Flags.CurrentValue);
            Flag2.Update(sta.Flags.CurrentValue);
            Flag3.Update(sta.Flags.CurrentValue);
            Flag4.Update(sta.Flags.CurrentValue);
            Flag5.Update(sta.Flags.CurrentValue);
            Flag6.Update(sta.Flags.CurrentValue);
            Flag7.Update(sta.Flags.CurrentValue);
            Flag8.Update(sta.Flags.CurrentValue);
        }

        #region Components

        /// <summary>
        /// These are get-only and created once; each reload mutates these instances in place.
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
        public Flag Flag4 { get; }
        public Flag Flag5 { get; }
        public Flag Flag6 { get; }
        public Flag Flag7 { get; }
        public Flag Flag8 { get; }
        

        #endregion
    }
}
