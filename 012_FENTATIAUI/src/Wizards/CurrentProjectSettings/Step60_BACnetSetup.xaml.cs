/*
 * Binds the BACnet setup wizard page to the shared project-settings view model only while the page
 * is visible. On show, grdMain and ten named controls are each given the wizard view model as
 * DataContext, and on hide the same eleven elements are reset to null. The constructor creates the
 * page view model and sets every caption once through LocalizeComponent. A control bound in
 * OnBeforeShow must also be cleared in OnBeforeHide, or it keeps a reference to the view model
 * after the page is hidden.
 */
namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    using FENTATIA.Events;
    using FENTATIA.Localization;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model;
    using FENTATIA.ObjectModel;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Core.Wizards;
    using FENTATIA.UI.Extensions;
    using System.Windows;
    using System.Windows.Controls;
    using Window = System.Windows.Window;
    using PrintDialog = System.Windows.Controls.PrintDialog;
    using PopupMenu = System.Windows.Controls.Primitives.Popup;
    using DevExpress.Xpf;
    using Color = System.Windows.Media.Color;
    using DevExpress.XtraReports.UI;
    using System.Drawing.Printing;
    using Orientation = System.Windows.Controls.Orientation;
    using DevExpress.Xpf.Gauges;
    using System.Windows.Interop;
    using DevExpress.Utils;
    using Markdig;
    using System.ComponentModel.DataAnnotations.Schema;
    using Keys = System.Windows.Input.Key;
    using FENTATIA.UI.Controls;
    using DevExpress.Xpf.Grid;
    using System.Windows.Markup;


    /// <summary>
    /// Interaction logic for Step60_BACnetSetup.xaml
    /// </summary>
    public partial class Step60_BACnetSetup: WizardStepPage
    {
        #region Constants

        const string celsius = "pack://application:,,,/UWP.UI;component/Resources/c.png";
        const string celsiusBN = "pack://application:,,,/UWP.UI;component/Resources/c_bn.png";

        const string fahrenheit = "pack://application:,,,/UWP.UI;component/Resources/f.png";
        const string fahrenheitBN = "pack://application:,,,/UWP.UI;component/Resources/f_bn.png";
        #endregion Constants

        /// <summary>
        /// Builds the XAML tree first so the named controls exist before LocalizeComponent assigns
        /// their captions.
        /// </summary>
        public Step60_BACnetSetup()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            // This base key is only temporary, because LocalizeComponent sets UIStepName again.
            UIStepName = "BACnet setup".ToBaseKey();
            #region Localization
            LocalizeComponent();
            #endregion Localization
        }
        BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// The cast throws InvalidCastException for any other view model type. If IWizardViewModel
        /// is null, OnBeforeShow binds every control to null without throwing.
        /// </summary>
        CurrentProjectSettingsViewModel WizardViewModel => (CurrentProjectSettingsViewModel)IWizardViewModel;


        protected override void OnBeforeShow()
        {
            grdMain.DataContext = WizardViewModel;
            // In WPF a DataContext set directly on an element overrides the value it would inherit
            // from grdMain. Setting it on each of these controls therefore binds them to the
            // wizard view model wherever they sit in the visual tree.
            ynUseAnalogueValueInsteadAnalogueInput.DataContext = WizardViewModel;
            ynEnableBBMD.DataContext = WizardViewModel;
            teIpAddbbmd.DataContext = WizardViewModel;
            teIpAddbbmd2.DataContext = WizardViewModel;
            teIpAddbbmd3.DataContext = WizardViewModel;
            teSubnetMaskAddbbmd.DataContext = WizardViewModel;
            teSubnetMaskAddbbmd2.DataContext = WizardViewModel;
            teSubnetMaskAddbbmd3.DataContext = WizardViewModel;
            teDeviceComunicationControlPassword.DataContext = WizardViewModel;
            teDeviceName.DataContext = WizardViewModel;
        }
        protected override void OnBeforeHide()
        {
            // This clears exactly the eleven elements bound in OnBeforeShow. The order does not
            // matter, because each assignment touches only its own element.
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


        #region Localization
        void LocalizeComponent()
        {
            // The localized key replaces the base key that the constructor set just before.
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
            ynUseAnalogueValueInsteadAnalogueInput.YesCaption = UILabels.UseAnalogueValueInsteadAnalogueInput.Localize();
            ynEnableBBMD.YesCaption = UILabels.EnableBBMD.Localize();
            lblDeviceComunicationControlPassword.Content = UILabels.DeviceComunicationControlPassword.Localize();
            lblDeviceName.Content = UILabels.BacnetDeviceName.Localize();

            // The three subnet labels take separate numbered keys, matching the three IP address
            // and three subnet-mask boxes bound in OnBeforeShow.
            lblBIpSubnetMask.Content = UILabels.IpSubnet1.Localize();
            lblBIpSubnetMask2.Content = UILabels.IpSubnet2.Localize();
            lblBIpSubnetMask3.Content = UILabels.IpSubnet3.Localize();
            lblOptBBMD.Content = UILabels.OptionalBBMD.Localize();
            lblIpPortBBMD.Content = UILabels.IpPort.Localize();
            lblSubnetMaskBBMD.Content = UILabels.SubnetMask.Localize();
        }
        #endregion Localization
    }
}
