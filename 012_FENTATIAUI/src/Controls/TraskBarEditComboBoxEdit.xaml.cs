/*
 * A user control that lets the user pick smart-light options and send them as one live command.
 * The constructor sets the button caption, fills the embedded OptOptionSet with the options for
 * the TraskBar step with nothing selected, and forces left-to-right layout on its combo box. On
 * Send, the Key of each selected item is summed into the LiveCommand kept in OptOptionSet.Tag, and
 * that command goes out through the installation's communication manager. A LiveCommand must be
 * placed in OptOptionSet.Tag before Send is clicked.
 */
using System.Linq;
using System.Windows.Controls;
using FENTATIA.IO;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for TraskBarEditComboBoxEdit.xaml
    /// </summary>
    public partial class TraskBarEditComboBoxEdit : UserControl
    {
        public TraskBarEditComboBoxEdit(bool colorEnabled, bool constantLightModeEnabled)
        {
            InitializeComponent();

            btnSendCommand.Content = UILabels.Send.Localize();

            SetupData(colorEnabled, constantLightModeEnabled);

            // This can only run after InitializeComponent, because OptOptionSet exists only once
            // the XAML has loaded.
            OptOptionSet.cbeAvailableAutomations.FlowDirection = global::System.Windows.FlowDirection.LeftToRight;
        }

        private void SetupData(bool colorEnabled, bool constantLightModeEnabled)
        {
            // An initial value of 0 means no option is ticked when the control opens.
            // Only the colour flag changes the options of this step; the memory flag counts for
            // sequences alone.
            this.OptOptionSet.SetupData(LightDaliHelper.GetInstance().GetAvailableOptionSet(LightDaliHelper.FunctionStep.TraskBar, true, colorEnabled), 0);
        }

        /// <summary>
        /// Returns the Installation singleton on every read; this control keeps no copy of it.
        /// </summary>
        private Installation Installation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        private void btnSendCommand_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Tag must hold a LiveCommand. Otherwise 'as' yields null and setting cmd.Value below
            // throws a NullReferenceException.
            var cmd = this.OptOptionSet.Tag as LiveCommand;
            List<SmartLightOptionSet> list = new List<SmartLightOptionSet>();
            List<object> smartLightOptionSetList = this.OptOptionSet.cbeAvailableAutomations.SelectedItems.ToList();

            for(int i = 0; i < smartLightOptionSetList.Count; i++)
            {
                // Each selected item exposes a Key property, which is read by reflection and cast
                // to SmartLightOptionSet.
                list.Add((SmartLightOptionSet)(smartLightOptionSetList[i].GetType().GetProperty("Key").GetValue(smartLightOptionSetList[i], null)));
            }

            // With no item selected the value is 0. When the selected flags are distinct single
            // bits, their sum equals their bitwise OR.
            cmd.Value = list.Cast<int>().Sum(item => item);
            this.Installation.CommunicationManager.SendCommand(cmd.GetSmartDuplineCommand());
        }
    }
}
