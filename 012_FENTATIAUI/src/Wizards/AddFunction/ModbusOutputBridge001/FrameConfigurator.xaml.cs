/*
 * Wizard step that edits a frame mapping: turn-on and turn-off frame lists held on a
 * FunctionItemFrameConfiguratorOptions, plus a choice among the installation's ModbusRTU modules.
 * OnBeforeShow binds both list boxes to the item's collections and fills the module combo box. The
 * add and remove handlers edit those collections directly, and list events decide whether each
 * remove button is enabled. OnBeforeHide unbinds the lists and writes the chosen module id back to
 * the item, so the module choice is saved only when the page hides.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Remote;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using Frame = FENTATIA.Model.Core.Functions.Frame;

namespace FENTATIA.UI.Wizards.AddFunction.ModbusOutputBridge001
{
    /// <summary> Interaction logic for FrameConfigurator.xaml </summary>
    public partial class FrameConfigurator : WizardStepPage
    {
        /// <summary>
        /// Options item shared with the wizard. Its frame collections are edited in place, and its
        /// SelectedModuleId is read on show and written on hide.
        /// </summary>
        private readonly FunctionItemFrameConfiguratorOptions FiFrameConfiguratorOptions;
        /// <summary>
        /// Map from module id to name that feeds the combo box, rebuilt on each show.
        /// </summary>
        Dictionary<int, string> _dicUsedModule;

        public FrameConfigurator(FunctionItemFrameConfiguratorOptions functionItemFrameConfiguratorOptions, BaseKey header) : base()
        {
            this.InitializeComponent();

            // A plain page view model, which PageViewModel returns.
            IPageViewModel = new BaseWizardPageViewModel();
            _dicUsedModule = new Dictionary<int, string>();

            UIStepName = header;
            FiFrameConfiguratorOptions = functionItemFrameConfiguratorOptions;
            AddFunctionItem(FiFrameConfiguratorOptions);

            // Texts are set once here, because OnLocalizePage is empty and refreshes nothing
            // later.
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            lblSelectedModule.Content = UILabels.ChooseModule.Localize();
            lblEditedFrameEditor.Content = UILabels.EditedFrameNumber.Localize();
            btnAddFrameTurnOn.Content = UILabels.Add.Localize();
            btnRemoveFrameTurnOn.Content = UILabels.Delete.Localize();
            groupFramesTurnOn.Header = UILabels.Mapping.Localize();
        }

        private BaseWizardPageViewModel PageViewModel { get { return IPageViewModel; } }
        private FnViewModel WizardViewModel { get { return (FnViewModel)IWizardViewModel; } }

        protected override void OnBeforeShow()
        {
            fentatiaHeader.DataContext = IWizardViewModel;

            listboxFrameTurnOn.ItemsSource = FiFrameConfiguratorOptions.ObsFrameListOn;
            listboxFrameTurnOff.ItemsSource = FiFrameConfiguratorOptions.ObsFrameListOff;
            // The turn-on add button starts enabled only while that list is empty. Adding disables
            // it and removing enables it, so through these buttons the list holds at most one
            // frame. For example, with one frame already present, the button opens disabled.
            btnAddFrameTurnOn.IsEnabled = FiFrameConfiguratorOptions.ObsFrameListOn.Count == 0;

            SetupComboBoxForModuleUsage();
        }

        private void SetupComboBoxForModuleUsage()
        {
            // Clearing first keeps modules from an earlier show out of the map.
            _dicUsedModule.Clear();

            ModulesSearchCriteria modulesSearchCriteria = new ModulesSearchCriteria();
            // Only modules whose network family is ModbusRTU are offered.
            var modules = from p in this.Installation.AllModules where p.NetFamily == NetworkFamilies.ModbusRTU select p;

            foreach (var module in modules)
            {
                // Modules that share a UId keep the first one's name. For UIds 3, 3 and 7, the map
                // gets two entries: 3 and 7.
                if (!_dicUsedModule.ContainsKey(module.UId))
                {
                    _dicUsedModule.Add(module.UId, module.Name);
                }
            }

            cmbSelectedModule.ItemsSource = _dicUsedModule;
            // The selected value is the module's integer id, which matches the int cast on hide.
            cmbSelectedModule.SelectedValue = FiFrameConfiguratorOptions.SelectedModuleId;
        }

        protected override void OnBeforeHide()
        {
            this.listboxFrameTurnOn.ItemsSource = null;
            this.listboxFrameTurnOff.ItemsSource = null;

            fentatiaHeader.DataContext = null;

            // A selected value is stored as the module id. With no selection, the id becomes 0.
            if (cmbSelectedModule.SelectedValue != null)
            {
                FiFrameConfiguratorOptions.SelectedModuleId = ((int)cmbSelectedModule.SelectedValue);
            }
            else
            {
                FiFrameConfiguratorOptions.SelectedModuleId = 0;
            }
        }

        /// <inheritdoc />
        public override void OnBeforeAdvancedHide() {}

        protected override void OnLocalizePage()
        {
        }

        /// <summary>
        /// The remove button follows the selection and is enabled only while SelectedIndex is not
        /// -1. The lost-focus and mouse-up handlers repeat the same test.
        /// </summary>
        private void listboxFrameTurnOn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listboxFrameTurnOn.SelectedIndex >= 0)
            {
                this.btnRemoveFrameTurnOn.IsEnabled = true;
            }
            else
            {
                this.btnRemoveFrameTurnOn.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOn_LostFocus(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOn.SelectedIndex >= 0)
            {
                this.btnRemoveFrameTurnOn.IsEnabled = true;
            }
            else
            {
                this.btnRemoveFrameTurnOn.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (listboxFrameTurnOn.SelectedIndex >= 0)
            {
                this.btnRemoveFrameTurnOn.IsEnabled = true;
            }
            else
            {
                this.btnRemoveFrameTurnOn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Builds a turn-off frame from the device-id and frame-id inputs. If reading or casting an
        /// input throws, the empty catch leaves the list and the button unchanged. After a
        /// successful add, the button stays disabled until a turn-off frame is removed.
        /// </summary>
        private void btnAddFrameTurnOff_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Frame frame = new Frame();
                frame.ModbusDeviceId = (int)txtAddIdTurnOff.Value;
                frame.ModbusFrameId = (int)txtAddFrameTurnOff.Value; 
                FiFrameConfiguratorOptions.ObsFrameListOff.Add(frame);
                btnAddFrameTurnOff.IsEnabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Turn-on frames get only a frame id, and no device id is assigned here.
        /// </summary>
        private void btnAddFrameTurnOn_Click(object sender, RoutedEventArgs e)
        {
            try
            { 
                Frame frame = new Frame();
                frame.ModbusFrameId = (int)txtAddFrameTurnOn.Value;
                FiFrameConfiguratorOptions.ObsFrameListOn.Add(frame);
                btnAddFrameTurnOn.IsEnabled = false;
            }
            catch{ }
        }

        /// <summary>
        /// Same enabling rule as the turn-on list, applied to the turn-off remove button.
        /// </summary>
        private void listboxFrameTurnOff_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedIndex >= 0)
            {
                this.btnRemoveFrameTurnOff.IsEnabled = true;
            }
            else
            {
                this.btnRemoveFrameTurnOff.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOff_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedIndex >= 0)
            {
                this.btnRemoveFrameTurnOff.IsEnabled = true;
            }
            else
            {
                this.btnRemoveFrameTurnOff.IsEnabled = false;
            }
        }

        private void listboxFrameTurnOff_LostFocus(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedIndex >= 0)
            {
                this.btnRemoveFrameTurnOff.IsEnabled = true;
            }
            else
            {
                this.btnRemoveFrameTurnOff.IsEnabled = false;
            }
        }

        /// <summary>
        /// Nothing happens without a selection. Otherwise the frame is removed from the turn-on
        /// collection, and the add button is enabled again.
        /// </summary>
        private void btnRemoveFrameTurnOn_Click(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOn.SelectedItem != null)
            {
                FiFrameConfiguratorOptions.ObsFrameListOn.Remove((Frame)listboxFrameTurnOn.SelectedItem);
                btnAddFrameTurnOn.IsEnabled = true;
            }
        }

        /// <summary>
        /// Nothing happens without a selection. Otherwise the frame is removed from the turn-off
        /// collection, and its add button is enabled again.
        /// </summary>
        private void btnRemoveFrameTurnOff_Click(object sender, RoutedEventArgs e)
        {
            if (listboxFrameTurnOff.SelectedItem != null)
            {
                FiFrameConfiguratorOptions.ObsFrameListOff.Remove((Frame)listboxFrameTurnOff.SelectedItem);
                btnAddFrameTurnOff.IsEnabled = true;
            }
        }
    }
}
