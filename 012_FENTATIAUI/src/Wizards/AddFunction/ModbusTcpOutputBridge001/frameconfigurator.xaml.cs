/*
 * Wizard page that sets which Modbus TCP module a bridge function targets and which frames it uses
 * for turning on and off. The two frame lists live in the options item; OnBeforeShow attaches them
 * to list boxes and OnBeforeHide detaches them. OnBeforeHide also stores the selected module id
 * back into the options. Add buttons build Frame objects from numeric inputs, remove buttons
 * delete the selected frame, and several list box events keep each remove button enabled only
 * while an item is selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Common;
using Frame = FENTATIA.Model.Core.Functions.Frame;

namespace FENTATIA.UI.Wizards.AddFunction.ModbusTcpOutputBridge001
{
    /// <summary>
    /// Interaction logic for FrameConfigurator.xaml
    /// </summary>
    public partial class FrameConfigurator : WizardStepPage
    {
        public FrameConfigurator(FunctionItemFrameConfiguratorOptions functionItemFrameConfiguratorOptions, BaseKey header)
        {
            InitializeComponent();

            // The page view model is created here, so PageViewModel has a value from construction
            // on.
            this.IPageViewModel = new BaseWizardPageViewModel();
            _dicUsedModule = new Dictionary<int, string>();

            this.UIStepName = header;
            this.FiFrameConfiguratorOptions = functionItemFrameConfiguratorOptions;
            this.AddFunctionItem(this.FiFrameConfiguratorOptions);

            // Labels are localized once, at construction.
            this.LocalizeComponent();
        }


        private void LocalizeComponent()
        {
            lblSelectedModule.Content = UILabels.ChooseModule.Localize();
            lblEditedFrameEditor.Content = UILabels.EditedFrameNumber.Localize();
            btnAddFrameTurnOn.Content = UILabels.Add.Localize();
            btnRemoveFrameTurnOn.Content = UILabels.Delete.Localize();
            groupFramesTurnOn.Header = UILabels.Mapping.Localize();
        }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return this.IPageViewModel; }
        }

        private FnViewModel WizardViewModel
        {
            // The cast throws InvalidCastException if the wizard's view model is not this
            // namespace's FnViewModel.
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;

            listboxFrameTurnOn.ItemsSource = FiFrameConfiguratorOptions.ObsFrameListOn;
            listboxFrameTurnOff.ItemsSource = FiFrameConfiguratorOptions.ObsFrameListOff;
            // Adding an on frame is allowed only while the on list is empty. With one frame
            // already present, the button starts disabled.
            btnAddFrameTurnOn.IsEnabled = FiFrameConfiguratorOptions.ObsFrameListOn.Count == 0;

            SetupComboBoxForModuleUsage();
        }


        /// <summary>
        /// Maps module UId to module name for the module combo box. The same instance is cleared
        /// and refilled on each show.
        /// </summary>
        private Dictionary<int, string> _dicUsedModule;

        private void SetupComboBoxForModuleUsage()
        {
            // Clearing first keeps repeated shows from stacking up old entries.
            _dicUsedModule.Clear();

            // pay attention on filter
            var criteria = new ModulesSearchCriteria { };
            // Only modules whose network family is Modbus TCP are offered.
            var mods = this.Installation.AllModules.Where(p => p.NetFamily == NetworkFamilies.ModbusTCP);

            foreach (var mod in mods)
            {
                // If two modules share a UId, the first name found is kept and later ones are
                // skipped, since Dictionary.Add would throw on the repeat.
                if (!_dicUsedModule.ContainsKey(mod.UId))
                {
                    _dicUsedModule.Add(mod.UId, mod.Name);
                }
            }
            cmbSelectedModule.ItemsSource = _dicUsedModule;
            // Preselects the stored module. A stored id that is not among the listed modules
            // matches no entry.
            cmbSelectedModule.SelectedValue = this.FiFrameConfiguratorOptions.SelectedModuleId;
        }

        protected override void OnBeforeHide()
        {
            this.listboxFrameTurnOn.ItemsSource = null;
            this.listboxFrameTurnOff.ItemsSource = null;
            this.uwpHeader.DataContext = null;
            // Saves the module choice. With nothing selected, the stored id becomes 0.
            if (cmbSelectedModule.SelectedValue != null)
            {
                FiFrameConfiguratorOptions.SelectedModuleId = (int)cmbSelectedModule.SelectedValue;
            }
            else
            {
                FiFrameConfiguratorOptions.SelectedModuleId = 0;
            }
        }


        public override void OnBeforeAdvancedHide()
        {
        }

        protected override void OnLocalizePage()
        {
        }

        private void listboxFrameTurnOn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which disables removal.
            if (listboxFrameTurnOn.SelectedIndex >= 0)
            {
                btnRemoveFrameTurnOn.IsEnabled = true;
            }
            else
            {
                btnRemoveFrameTurnOn.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOn_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same check as on selection change, repeated on focus loss so the button follows the
            // list's current state.
            if (listboxFrameTurnOn.SelectedIndex >= 0)
            {
                btnRemoveFrameTurnOn.IsEnabled = true;
            }
            else
            {
                btnRemoveFrameTurnOn.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOn_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same selection check, run again after a mouse click in the list.
            if (listboxFrameTurnOn.SelectedIndex >= 0)
            {
                btnRemoveFrameTurnOn.IsEnabled = true;
            }
            else
            {
                btnRemoveFrameTurnOn.IsEnabled = false;
            }
        }

        private void btnAddFrameTurnOff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Frame frame = new Frame();
                // Off frames carry both a device id and a frame id. Both inputs are read before
                // Add, so if reading one throws, the empty catch swallows it: the list stays
                // unchanged and the button stays enabled.
                frame.ModbusDeviceId = (int)txtAddIdTurnOff.Value;
                frame.ModbusFrameId = (int)txtAddFrameTurnOff.Value;
                FiFrameConfiguratorOptions.ObsFrameListOff.Add(frame);
                // Disabled after one add; only removing an off frame enables it again.
                btnAddFrameTurnOff.IsEnabled = false;
            }
            catch
            {
            }
        }

        private void btnAddFrameTurnOn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Frame frame = new Frame();
                // On frames set only the frame id and leave the device id at whatever Frame starts
                // with.
                frame.ModbusFrameId = (int)txtAddFrameTurnOn.Value;
                FiFrameConfiguratorOptions.ObsFrameListOn.Add(frame);
                btnAddFrameTurnOn.IsEnabled = false;
            }
            catch
            {
            }
        }

        private void listboxFrameTurnOff_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedIndex >= 0)
            {
                btnRemoveFrameTurnOff.IsEnabled = true;
            }
            else
            {
                btnRemoveFrameTurnOff.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOff_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedIndex >= 0)
            {
                btnRemoveFrameTurnOff.IsEnabled = true;
            }
            else
            {
                btnRemoveFrameTurnOff.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOff_LostFocus(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedIndex >= 0)
            {
                btnRemoveFrameTurnOff.IsEnabled = true;
            }
            else
            {
                btnRemoveFrameTurnOff.IsEnabled = false;
            }
        }

        private void btnRemoveFrameTurnOn_Click(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOn.SelectedItem != null)
            {
                // Removal needs a selection. Afterwards adding an on frame is enabled again, even
                // if other on frames remain.
                FiFrameConfiguratorOptions.ObsFrameListOn.Remove((Frame)listboxFrameTurnOn.SelectedItem);
                btnAddFrameTurnOn.IsEnabled = true;
            }
        }

        private void btnRemoveFrameTurnOff_Click(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedItem != null)
            {
                // Removing an off frame enables the add-off button again.
                FiFrameConfiguratorOptions.ObsFrameListOff.Remove((Frame)listboxFrameTurnOff.SelectedItem);
                btnAddFrameTurnOff.IsEnabled = true;
            }
        }

        /// <summary>
        /// Options item registered with the page through AddFunctionItem. It holds both frame lists
        /// and the selected module id that this page edits.
        /// </summary>
        private FunctionItemFrameConfiguratorOptions FiFrameConfiguratorOptions;
    }
}
