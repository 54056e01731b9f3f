/*
 * Provides the editor panel for a ModSHxxXWLS4Option wireless module option. Bind makes the option
 * the data context and fills the derived-value label beside each spin editor, and Unbind undoes
 * this. The routing-module combo box always shows one ComboItems collection, which Execute
 * refreshes when a UserChangeAttachedNetwork action arrives. A GetWizardViewModel action links the
 * panel to an add-module wizard view model: Execute preselects the combo from its
 * WirelessParentId, and Unbind copies the current selection back before releasing the link. The
 * advanced timing fields are visible only when the installation runs in debug mode.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;
using FENTATIA.UI.Wizards.AddModule;

namespace FENTATIA.UI.Options.WirelessModule
{
    /// <summary>
    /// Logica di interazione per SHxxXWLS4OptionModule.xaml
    /// </summary>
    public partial class SHxxXWLS4OptionModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The option being edited, returned by BoundElement; it is null until the first Bind and
        /// again after Unbind.
        /// </summary>
        private ModSHxxXWLS4Option _currentOption;
        /// <summary>
        /// Wizard link stored by a GetWizardViewModel action; while it is non-null, Unbind writes
        /// the routing choice into its view model.
        /// </summary>
        private GetWizardViewModel setViewModel;

        public SHxxXWLS4OptionModule()
        {
            InitializeComponent();

            // ComboItems is created once here, so every later BindOption hands the same collection
            // to the combo box.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();

            LocalizeComponent();

            // Outside debug mode the advanced rows are set to Hidden rather than Collapsed, so
            // they still keep their layout space.
            if (Installation.GetInstance().IsDebugMode)
            {

                lblConfigurationRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkConfigurationRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblConfigurationListenTime.Visibility = System.Windows.Visibility.Visible;
                stkConfigurationListenTime.Visibility = System.Windows.Visibility.Visible;
                lblDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblOrphanRepeatTime.Visibility = System.Windows.Visibility.Visible;
                stkOrphanRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblSleepTime.Visibility = System.Windows.Visibility.Visible;
                stkSleepTime.Visibility = System.Windows.Visibility.Visible;
                lblKeySleepTime.Visibility = System.Windows.Visibility.Visible;
                stkKeySleepTime.Visibility = System.Windows.Visibility.Visible;
                lblLedOnFeedbackTime.Visibility = System.Windows.Visibility.Visible;
                stkLedOnFeedbackTime.Visibility = System.Windows.Visibility.Visible;
                lblLedOnFeedbackOrphanTime.Visibility = System.Windows.Visibility.Visible;
                stkLedOnFeedbackOrphanTime.Visibility = System.Windows.Visibility.Visible;
                lblOptionFlag.Visibility = System.Windows.Visibility.Visible;
                stkOptionFlag.Visibility = System.Windows.Visibility.Visible;
                lblBatteryLimit.Visibility = System.Windows.Visibility.Visible;
                stkBatteryLimit.Visibility = System.Windows.Visibility.Visible;
                stkKeyOnRepeatTime.Visibility = System.Windows.Visibility.Visible;
                lblKeyOnRepeatTime.Visibility = System.Windows.Visibility.Visible;
                expAdvanced.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {

                lblConfigurationRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                stkConfigurationRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                lblConfigurationListenTime.Visibility = System.Windows.Visibility.Hidden;
                stkConfigurationListenTime.Visibility = System.Windows.Visibility.Hidden;
                lblDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                stkDiagnosticRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                lblOrphanRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                stkOrphanRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                lblSleepTime.Visibility = System.Windows.Visibility.Hidden;
                stkSleepTime.Visibility = System.Windows.Visibility.Hidden;
                lblKeySleepTime.Visibility = System.Windows.Visibility.Hidden;
                stkKeySleepTime.Visibility = System.Windows.Visibility.Hidden;
                lblLedOnFeedbackTime.Visibility = System.Windows.Visibility.Hidden;
                stkLedOnFeedbackTime.Visibility = System.Windows.Visibility.Hidden;
                lblLedOnFeedbackOrphanTime.Visibility = System.Windows.Visibility.Hidden;
                stkLedOnFeedbackOrphanTime.Visibility = System.Windows.Visibility.Hidden;
                lblOptionFlag.Visibility = System.Windows.Visibility.Hidden;
                stkOptionFlag.Visibility = System.Windows.Visibility.Hidden;
                lblBatteryLimit.Visibility = System.Windows.Visibility.Hidden;
                stkBatteryLimit.Visibility = System.Windows.Visibility.Hidden;
                stkKeyOnRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                lblKeyOnRepeatTime.Visibility = System.Windows.Visibility.Hidden;
                expAdvanced.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Runs once, from the constructor; no other code here sets these texts again.
        /// </summary>
        private void LocalizeComponent()
        {
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            expHeader.Text = UILabels.AdvancedSettings.Localize();
            lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
            lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
            lblSleepTime.Content = UILabels.SleepTimeSec.Localize();
            lblKeySleepTime.Content = UILabels.KeySleepTimeMsec.Localize();
            lblLedOnFeedbackTime.Content = UILabels.LedOnFeedbackTimeMsec.Localize();
            lblLedOnFeedbackOrphanTime.Content = UILabels.LedOnFeedbackOrphanTimeMsec.Localize();
            lblOptionFlag.Content = UILabels.OptionFlag.Localize();
            lblBatteryLimit.Content = UILabels.BatteryLimitVolt.Localize();
            lblKeyOnRepeatTime.Content = UILabels.KeyOnRepeatTime.Localize();
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public void Unbind()
        {
            // The write-back must happen before Reset, because Reset clears CurrentViewModel. With
            // nothing selected, the wizard keeps its earlier WirelessParentId.
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    this.setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                }
                setViewModel.Reset();
                setViewModel = null;
            }

            // Clearing DataContext and ItemsSource detaches the option and the routing list from
            // the child controls. ClearAllBindings then removes any bindings set on this control's
            // own properties.
            _currentOption = null;
            DataContext = null;
            cbRoutingModule.ItemsSource = null;

            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Objects of any other type are only logged, so a previously bound option stays bound.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is ModSHxxXWLS4Option optionDimModule)
            {
                BindOption(optionDimModule);
            }
            else
            {
                Logger.Warn("ModSHxxXWLS4Option: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Recomputes every derived label from the spin editors' values, so the labels match the
        /// new option without waiting for an edit.
        /// </summary>
        public void BindOption(ModSHxxXWLS4Option optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;

            cbRoutingModule.ItemsSource = ComboItems;

            UpdateSpinEditValue(spnConfigurationRepeatTime);
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);
            UpdateSpinEditValue(spnSleepTime);
            UpdateSpinEditValue(spnKeySleepTime);
            UpdateSpinEditValue(spnLedOnFeedbackTime);
            UpdateSpinEditValue(spnLedOnFeedbackOrphanTime);
            UpdateSpinEditValue(spnKeyOnRepeatTime);
            UpdateSpinEditValue(spnOptionFlag);
            UpdateSpinEditValue(spnBatteryLimit);
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Tells the host that this editor needs no modal presentation.
        /// </summary>
        public EditorUiRequirements UiRequirements => EditorUiRequirements.NoModal;


        /// <summary>
        /// Filled in place by WirelessUtils.RefreshRouteComboBox. As an ObservableCollection, its
        /// changes show up in the combo box that is bound to it.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }


        /// <summary>
        /// Handles only UserChangeAttachedNetwork and GetWizardViewModel; any other action is
        /// ignored without logging.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            if (action is UserChangeAttachedNetwork)
            {
                UserChangeAttachedNetwork requestAction = action as UserChangeAttachedNetwork;

                // The shared ComboItems is passed in, so the refreshed routing choices for the
                // chosen network appear in the already-bound combo box.
                WirelessUtils.RefreshRouteComboBox(requestAction.SelectedNetwork, ComboItems, requestAction.CurrentModuleId);
            }
            else if (action is GetWizardViewModel)
            {
                // Keeps the action object itself, so Unbind later writes into, and resets, this
                // same wizard view model.
                this.setViewModel = action as GetWizardViewModel;
                // A null WirelessParentId leaves the current combo selection unchanged.
                if (setViewModel.CurrentViewModel.WirelessParentId != null)
                {
                    cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                }
            }
        }

        /// <summary>
        /// Picks the companion label by matching the editor's Name, so renaming a spin editor in
        /// the XAML silently stops its label from updating. The int casts drop any fraction before
        /// the helper is called. The repeat-time conversions also read spnSleepTime's value at call
        /// time.
        /// </summary>
        private void UpdateSpinEditValue(DevExpress.Xpf.Editors.SpinEdit senderSpin)
        {
            var curVal = Convert.ToDouble(senderSpin.Value);

            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                // Unlike the other branches, this multiplies the raw value by the helper result
                // and formats it with the invariant culture. For example, a value of 3 and a
                // helper result of 10 show "30 (s)".
                lblOptConfigurationRepeatTime.Content = (curVal * WirelessHelper.GetConfigurationRepeatTime((int)curVal, (int)spnSleepTime.Value)).ToString(CultureInfo.InvariantCulture) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                lblOptConfigurationListenTime.Content = WirelessHelper.GetConfigurationListenTime((int)curVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                lblOptDiagnosticRepeatTime.Content = WirelessHelper.GetDiagnosticRepeatTime((int)curVal, (int)spnSleepTime.Value) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                lblOptOrphanRepeatTime.Content = WirelessHelper.GetOrphanRepeatTime((int)curVal, (int)spnSleepTime.Value) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnSleepTime"))
            {
                lblOptSleepTime.Content = WirelessHelper.GetSleepTime((int)curVal) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnKeySleepTime"))
            {
                lblOptKeySleepTime.Content = WirelessHelper.GetKeySleepTime((int)curVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnLedOnFeedbackTime"))
            {
                lblOptLedOnFeedbackTime.Content = WirelessHelper.GetLedOnFeedbackTime((int)curVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnLedOnFeedbackOrphanTime"))
            {
                lblOptLedOnFeedbackOrphanTime.Content = WirelessHelper.GetLedOnFeedbackOrphanTime((int)curVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnKeyOnRepeatTime"))
            {
                lblOptKeyOnRepeatTime.Content = WirelessHelper.GetKeyOnRepeatTime((int)curVal, (int)spnSleepTime.Value) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnOptionFlag"))
            {
                // Shows the flag in upper-case hex; 255 gives "Set option flag: FF".
                lblOptOptionFlag.Content = "Set option flag: " + ((int)curVal).ToString("X");
            }
            else if (senderSpin.Name.Equals("spnBatteryLimit"))
            {
                // Treats the value as hundredths of a volt: 330 shows "3.3 V", using the current
                // culture's decimal separator.
                lblOptBatteryLimit.Content = (curVal / 100).ToString() + " V";
            }
        }

        /// <summary>
        /// Calls GetInstance on every access rather than caching the helper in a field.
        /// </summary>
        private WirelessModuleConfigurationHelper WirelessHelper
        {
            get { return WirelessModuleConfigurationHelper.GetInstance(); }
        }

        /// <summary>
        /// Shared change handler for the spin editors; a sender that is not a SpinEdit is ignored.
        /// </summary>
        private void spin_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (sender is DevExpress.Xpf.Editors.SpinEdit)
            {
                UpdateSpinEditValue(sender as DevExpress.Xpf.Editors.SpinEdit);
            }
        }
    }
}
