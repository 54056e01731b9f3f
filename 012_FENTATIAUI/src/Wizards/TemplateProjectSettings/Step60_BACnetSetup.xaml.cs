/*
 * Code-behind for the BACnet setup page of the template project settings wizard. It binds the
 * page's controls to the shared wizard view model while the page is shown, and unbinds them before
 * it is hidden. It also fills the labels and captions with localized text. The constructor sets up
 * the page view model and the step name. The show and hide overrides then pair up, so each control
 * that gets a DataContext on show has it cleared on hide.
 */
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    public partial class Step60_BACnetSetup : WizardStepPage
    {
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// Hard cast: if the wizard's view model is not a TemplateProjectSettingsViewModel, this
        /// throws InvalidCastException on first use, in OnBeforeShow.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel)IWizardViewModel;

        public Step60_BACnetSetup() : base()
        {
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();
            // This literal name is only a placeholder until LocalizeComponent runs two lines later
            // and replaces UIStepName with the localized key.
            UIStepName = new BaseStringKey(@"BACnet Setup");

            LocalizeComponent();
        }

        /// <summary>
        /// Called when [before show].
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Each control gets the wizard view model directly rather than inheriting it, so its
            // bindings resolve against the shared TemplateProjectSettingsViewModel. Any new bound
            // control must be added here and cleared in OnBeforeHide.
            ynEnableBBMD.DataContext = WizardViewModel;
            teIpAddbbmd.DataContext = WizardViewModel;
            teIpAddbbmd2.DataContext = WizardViewModel;
            teIpAddbbmd3.DataContext = WizardViewModel;
            teSubnetMaskAddbbmd.DataContext = WizardViewModel;
            teSubnetMaskAddbbmd2.DataContext = WizardViewModel;
            teSubnetMaskAddbbmd3.DataContext = WizardViewModel;
            grdMain.DataContext = WizardViewModel;
            teDeviceComunicationControlPassword.DataContext = WizardViewModel;
            teDeviceName.DataContext = WizardViewModel;
            ynUseAnalogueValueInsteadAnalogueInput.DataContext = WizardViewModel;
        }

        /// <summary>
        /// Called when [before hide].
        /// </summary>
        protected override void OnBeforeHide()
        {
          
            // Clearing every DataContext set in OnBeforeShow stops these controls from reading or
            // writing the shared view model while another wizard step is active.
            ynEnableBBMD.DataContext = null;
            teIpAddbbmd.DataContext = null;
            teIpAddbbmd2.DataContext = null;
            teIpAddbbmd3.DataContext = null;
            teSubnetMaskAddbbmd.DataContext = null;
            teSubnetMaskAddbbmd2.DataContext = null;
            teSubnetMaskAddbbmd3.DataContext = null;
            teDeviceComunicationControlPassword.DataContext = null;
            teDeviceName.DataContext = null;

            grdMain.DataContext = null;
            ynUseAnalogueValueInsteadAnalogueInput.DataContext = null;
        }

        private void LocalizeComponent()
        {
            // Overwrites the unlocalized step name assigned in the constructor, so the wizard
            // shows the translated title.
            UIStepName = UILabels.BACNetSetup.ToLocalizationKey();     
            lblSBWebIdentifier.Content = UILabels.SBWebIdentifier.Localize();
            lblBinaryInputInstanceStart.Content = UILabels.BinaryInputInstanceStart.Localize();
            lblBinaryOutputInstanceStart.Content = UILabels.BinaryOutputInstanceStart.Localize();
            lblAnalogInputInstanceStart.Content = UILabels.AnalogInputInstanceStart.Localize();
            lblAnalogOutputInstanceStart.Content = UILabels.AnalogOutputInstanceStart.Localize();
            lblMultistateOutputStart.Content = UILabels.MultistateOutputStart.Localize();
            lblMultistateInputStart.Content = UILabels.MultistateInputStart.Localize();
            lblBitStringInputStart.Content = UILabels.BitStringInputStart.Localize();
            lblAnalogueValueStart.Content = UILabels.AnalogueValueStart.Localize();
            // The yes/no controls take their text through YesCaption rather than Content.
            ynUseAnalogueValueInsteadAnalogueInput.YesCaption = UILabels.UseAnalogueValueInsteadAnalogueInput.Localize();
            ynEnableBBMD.YesCaption = UILabels.EnableBBMD.Localize();

            lblDeviceComunicationControlPassword.Content = UILabels.DeviceComunicationControlPassword.Localize();
            lblDeviceName.Content = UILabels.BacnetDeviceName.Localize();

            lblBIpSubnetMask.Content = UILabels.IpSubnet1.Localize();
            lblBIpSubnetMask2.Content = UILabels.IpSubnet2.Localize();
            lblBIpSubnetMask3.Content = UILabels.IpSubnet3.Localize();


            lblOptBBMD.Content = UILabels.OptionalBBMD.Localize();
            lblIpPortBBMD.Content = UILabels.IpPort.Localize();
            lblSubnetMaskBBMD.Content = UILabels.SubnetMask.Localize();
        }
    }
}
