/*
 * Sets up the wireless generator settings panel. Labels are localized once at construction, and
 * the Advanced expander is shown only in debug mode. The security level spin edit drives a text
 * label beside it. That label is set in the constructor from the spin's initial value and again
 * whenever a spin raises its value-changed event through the shared handler.
 */
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Model;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.IO;
using FENTATIA.Events;
using NLog;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPGeneratorWireless.xaml
    /// </summary>
    public partial class UWPGeneratorWireless : UserControl
    {
        private FENTATIA.Model.Installation.Installation Installation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        public UWPGeneratorWireless()
        {
            InitializeComponent();
            LocalizeComponent();
            // Runs before any change event so the security label matches the initial spin value.
            UpdateSpinEditValue(spnSecurityLevel);            

            // Checked only at construction, so a later change of debug mode does not show or hide
            // the expander.
            if (Installation.IsDebugMode)
            {
                expAdvanced.Visibility = Visibility.Visible;
            }
            else
            {
                expAdvanced.Visibility = Visibility.Collapsed;
            }
        }

        private void LocalizeComponent()
        {
            lblWorkingChannel.Content = UILabels.WorkingChannel.Localize();
            expHeader.Text = UILabels.AdvancedSettings.Localize();
            lblConfigTimeTimeout.Content = UILabels.ConfigurationTimeoutSec.Localize();
            lblSecurityLevel.Content = UILabels.SecurityLevel.Localize();
            lblConfigurationRetryNumber.Content = UILabels.ConfigurationRetryNumber.Localize();
            lblDiagnosticTimeout.Content = UILabels.DiagnosticTimeoutSec.Localize();
            lblOrphanTimeout.Content = UILabels.OrphanTimeoutSec.Localize();
            lblFastOutputRefreshTime.Content = UILabels.FastOutputRefreshTimeSec.Localize();
            lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();
        }

        private void spin_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {

        }

        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            double value = Convert.ToDouble(senderSpin.Value);

            if (senderSpin.Name.Equals("spnSecurityLevel"))
            {
                lblOptSecurityLevel.Content = value != 0 ? "Enabled" : "Disabled";
            }
        }

        private WirelessModuleConfigurationHelper WirelessHelper
        {
            get
            {
                return WirelessModuleConfigurationHelper.GetInstance();
            }
        }

        /// <summary>
        /// Shared value-changed handler; senders that are not a SpinEdit are ignored.
        /// </summary>
        private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
        {
            if (sender is SpinEdit)
            {
                UpdateSpinEditValue(sender as SpinEdit);
            }
        }
    }
}
