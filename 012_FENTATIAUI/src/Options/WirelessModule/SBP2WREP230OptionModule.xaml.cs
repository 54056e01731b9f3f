/*
 * Hosts the editor for a ModSBP2WREP230Option inside the wireless module wizard. Bind makes the
 * option the DataContext, attaches the routing combo items and refreshes the computed labels
 * beside four spin editors. Execute takes editor actions: a network change refills the routing
 * candidates, and a wizard view model is stored and used to preselect the routing parent. Unbind
 * copies the chosen parent back into that view model, resets it and drops every binding. In debug
 * installations extra timing and transmit-power controls are shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Options.WirelessModule
{
    /// <summary>
    /// Logica di interazione per SBP2WREP230OptionModule.xaml
    /// </summary>
    public partial class SBP2WREP230OptionModule : UserControl, IEditor
    {
        /// <summary>
        /// Used to log a warning when Bind receives an object of another type.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Option currently edited; null while unbound and returned by BoundElement.
        /// </summary>
        ModSBP2WREP230Option _currentOption;

        /// <summary>
        /// Wizard view model received through Execute and kept so Unbind can write the selected
        /// routing parent back; null until a GetWizardViewModel action arrives and again after
        /// Unbind.
        /// </summary>
        GetWizardViewModel setViewModel;


        public SBP2WREP230OptionModule()
        {
            InitializeComponent();
            // Created once per control and reused across binds; being observable, refills done by
            // Execute show up in the combo without reassigning ItemsSource.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();
            LocalizeComponent();
            //gestione modalità
            if (Installation.GetInstance().IsDebugMode)
            {
                // Debug mode shows the advanced timing rows and the power control; otherwise they
                // are collapsed so they take no layout space.
                lblConfigurationRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkConfigurationRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblConfigurationListenTime.Visibility = System.Windows.Visibility.Visible;
                stkConfigurationListenTime.Visibility = System.Windows.Visibility.Visible;
                lblDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblOrphanRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkOrphanRepeatTime.Visibility = System.Windows.Visibility.Visible;
                ucTxRadioPower.Visibility = System.Windows.Visibility.Visible;
                lblTxRadioPower.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                lblConfigurationRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                stkConfigurationRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                lblConfigurationListenTime.Visibility = System.Windows.Visibility.Collapsed;
                stkConfigurationListenTime.Visibility = System.Windows.Visibility.Collapsed;
                lblDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                stkDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                lblOrphanRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                stkOrphanRepeatTime.Visibility = System.Windows.Visibility.Collapsed;
                ucTxRadioPower.Visibility = System.Windows.Visibility.Collapsed;
                lblTxRadioPower.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        private void LocalizeComponent()
        {
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            expHeader.Text = UILabels.AdvancedSettings.Localize();
            lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
            lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
            lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        /// The selected parent is read first, because the steps below clear DataContext and
        /// ItemsSource and the selection would not survive them.
        /// </summary>
        public void Unbind()
        {
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    // The unboxing cast needs SelectedValue to hold an int; any other type throws
                    // InvalidCastException.
                    setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                }
                setViewModel.Reset();
                setViewModel = null;
            }

            _currentOption = null;
            DataContext = null; //cmb bidirezionale
            cbRoutingModule.ItemsSource = null;
            // Removes any bindings still set on this control itself after the data context is
            // gone.
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Only a ModSBP2WREP230Option is accepted; any other object, including null, is logged and
        /// leaves the current binding unchanged.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            ModSBP2WREP230Option option = objToEdit as ModSBP2WREP230Option;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("ModSBP2WREP230Option: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// The labels are recomputed after DataContext is set so they describe the new option's
        /// values and not those of the previous one.
        /// </summary>
        public void BindOption(ModSBP2WREP230Option optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;
            cbRoutingModule.ItemsSource = ComboItems;
            UpdateSpinEditValue(spnConfigurationRepeatTime);
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public EditorUiRequirements UiRequirements
        {
            get
            {
                return EditorUiRequirements.None;
            }
        }

        /// <summary>
        /// Pairs of module id and display text offered as routing modules.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

        public void Execute(IEditorAction action)
        {
            if (action is UserChangeAttachedNetwork)
            {
                UserChangeAttachedNetwork atAction = action as UserChangeAttachedNetwork;
                // Refills the candidates for the newly selected network, passing the current
                // module id along with it.
                WirelessUtils.RefreshRouteComboBox(atAction.SelectedNetwork, ComboItems, atAction.CurrentModuleId);
            }
            else if (action is GetWizardViewModel)
            {
                setViewModel = action as GetWizardViewModel;
                // The combo is preselected only when the wizard already holds a parent id;
                // otherwise its selection is left as it is.
                if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
                {
                    cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                }
            }
        }



        /// <summary>
        /// Picks the formula from the control name, and names not listed do nothing. For example, a
        /// configuration repeat value of 3 gives 3*2.5+2.5 = 10 (s), a listen value of 100 gives
        /// 150 (msec), and a diagnostic or orphan value of 2 gives (2+1)*8 = 24 (s).
        /// </summary>
        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            double value = Convert.ToDouble(senderSpin.Value);
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                lblOptConfigurationRepeatTime.Content = ((int)value * 2.5 + 2.5).ToString() + " (s)";
            }
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                // Here the offset is added before truncation, whereas the other formulas truncate
                // the value first.
                lblOptConfigurationListenTime.Content = ((int)(value + 50)).ToString() + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                lblOptDiagnosticRepeatTime.Content = (((int)value + 1) * 8).ToString() + " (s)";
            }
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                lblOptOrphanRepeatTime.Content = (((int)value + 1) * 8).ToString() + " (s)";
            }
        }

        private WirelessModuleConfigurationHelper WirelessHelper
        {
            get
            {
                // Returns the shared helper instance on each access.
                return WirelessModuleConfigurationHelper.GetInstance();
            }
        }

        /// <summary>
        /// Keeps the computed label in step as the user changes a spin editor; senders that are not
        /// SpinEdit controls are ignored.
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
