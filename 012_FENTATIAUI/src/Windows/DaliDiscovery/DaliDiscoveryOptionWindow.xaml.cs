/*
 * Shows a dialog where the user picks one of four DALI discovery modes with radio buttons and
 * exposes the choice through SelectedDaliDiscoveryOption. The constructor starts on the
 * keep-current option and sets the captions. Confirm sets DialogResult to true and maps the
 * checked radio button to the property. Cancel only closes, so the property keeps its default.
 */
using System.Windows;
using FENTATIA.Localization.Keys;
using DevExpress.Xpf.Core;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    /// <summary>
    /// Interaction logic for DaliDiscoveryOptionWindow.xaml
    /// </summary>
    public partial class DaliDiscoveryOptionWindow : DXWindow
    {
        public DaliDiscoveryOptionWindow()
        {
            InitializeComponent();
            // The property and the checked radio button start in agreement, so confirming without
            // changes yields KeepCurrent.
            SelectedDaliDiscoveryOption = DaliDiscoveryOptions.KeepCurrent;
            rbKeepMemoryMap.IsChecked = true;
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            btnConfirm.Content = CommonEntries.Button.Ok;
            Title = UILabels.DaliOptions.Localize();
            lblFullSetup.Content = UILabels.FullSetup.Localize();
            lblIncrementalSetup.Content = UILabels.IncrementalSetup.Localize();
            lblKeepMemoryMap.Content = UILabels.KeepMemoryMap.Localize();
            lblAdvancedSetup.Content = UILabels.AdvancedSetup.Localize();
            btnCancel.Content = CommonEntries.Button.Cancel;
        }

        public enum DaliDiscoveryOptions
        {
            KeepCurrent = 0,
            FullSetup = 1,
            IncrementalSetup = 2,
            AdvancedSetup = 3
        }

        public DaliDiscoveryOptions SelectedDaliDiscoveryOption { get; private set; }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            // IsChecked is a nullable bool, so HasValue excludes the indeterminate state. If no
            // button is checked, the earlier value stays.
            if (rbFullSetup.IsChecked.HasValue && rbFullSetup.IsChecked.Value)
                SelectedDaliDiscoveryOption = DaliDiscoveryOptions.FullSetup;
            else if (rbIncrementalSetup.IsChecked.HasValue && rbIncrementalSetup.IsChecked.Value)
                SelectedDaliDiscoveryOption = DaliDiscoveryOptions.IncrementalSetup;
            else if (rbKeepMemoryMap.IsChecked.HasValue && rbKeepMemoryMap.IsChecked.Value)
                SelectedDaliDiscoveryOption = DaliDiscoveryOptions.KeepCurrent;
            else if (rbAdvanceSetup.IsChecked.HasValue && rbAdvanceSetup.IsChecked.Value)
                SelectedDaliDiscoveryOption = DaliDiscoveryOptions.AdvancedSetup;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is left unset here, so callers can tell cancel from confirm.
            Close();
        }
    }
}
