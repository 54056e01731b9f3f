/*
 * Edits one wireless module option object. Bind sets the object as DataContext, and a singleton
 * configuration helper turns each spin editor's raw table value into a readable time or voltage
 * shown in a paired label. The advanced timing fields are shown only when the installation runs in
 * debug mode. Editor actions fill the routing module combo box: a network-change action rebuilds
 * its items, and a wizard action supplies a view model whose parent id preselects the combo.
 * Unbind writes the current combo selection back to that view model, then releases the option, the
 * view model and the bindings.
 */
using DevExpress.Xpf.Editors;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using ComboItem = System.Collections.Generic.KeyValuePair<int, string>;
using System.Windows.Markup;
using System.Windows.Data;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;


namespace FENTATIA.UI.Options.WirelessModule
{
    public partial class SHxxXWLS4XFTOptionModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private ModSHxxXWLS4XFTOption _currentOption;
        /// <summary>
        /// Wizard view model received through Execute. It is kept so Unbind can copy the chosen
        /// routing module back into it, and it is null when no wizard has supplied one.
        /// </summary>
        private GetWizardViewModel setViewModel;



        public SHxxXWLS4XFTOptionModule()
        {
            InitializeComponent();
            // Created before any bind because BindOption hands this same collection to the combo
            // box and Execute refills it in place.
            ComboItems = new ObservableCollection<ComboItem>();
            LocalizeComponent();

            // The debug-mode check runs only here, so a later change of the mode does not show or
            // hide these fields again.
            if (FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode)
            {

                lblConfigurationRepeatTime.Visibility = Visibility.Visible;
                stkConfigurationRepeatTime.Visibility = Visibility.Visible;

                lblConfigurationListenTime.Visibility = Visibility.Visible;
                stkConfigurationListenTime.Visibility = Visibility.Visible;

                lblDiagnosticRepeatTime.Visibility = Visibility.Visible;
                stkDiagnosticRepeatTime.Visibility = Visibility.Visible;

                lblOrphanRepeatTime.Visibility = Visibility.Visible;
                stkOrphanRepeatTime.Visibility = Visibility.Visible;

                lblSleepTime.Visibility = Visibility.Visible;
                stkSleepTime.Visibility = Visibility.Visible;

                lblKeySleepTime.Visibility = Visibility.Visible;
                stkKeySleepTime.Visibility = Visibility.Visible;

                lblLedOnFeedbackTime.Visibility = Visibility.Visible;
                stkLedOnFeedbackTime.Visibility = Visibility.Visible;

                lblLedOnFeedbackOrphanTime.Visibility = Visibility.Visible;
                stkLedOnFeedbackOrphanTime.Visibility = Visibility.Visible;

                lblOptionFlag.Visibility = Visibility.Visible;
                stkOptionFlag.Visibility = Visibility.Visible;

                lblBatteryLimit.Visibility = Visibility.Visible;
                stkBatteryLimit.Visibility = Visibility.Visible;
                stkKeyOnRepeatTime.Visibility = Visibility.Visible;
                lblKeyOnRepeatTime.Visibility = Visibility.Visible;
                expAdvanced.Visibility = Visibility.Visible;
                lblFastAnalogueRepeatTime.Visibility = Visibility.Visible;
                stklblFastAnalogueRepeatTime.Visibility = Visibility.Visible;
            }

            else
            {
                lblConfigurationRepeatTime.Visibility = Visibility.Collapsed;
                stkConfigurationRepeatTime.Visibility = Visibility.Collapsed;

                lblConfigurationListenTime.Visibility = Visibility.Collapsed;
                stkConfigurationListenTime.Visibility = Visibility.Collapsed;

                lblDiagnosticRepeatTime.Visibility = Visibility.Collapsed;
                stkDiagnosticRepeatTime.Visibility = Visibility.Collapsed;

                lblOrphanRepeatTime.Visibility = Visibility.Collapsed;
                stkOrphanRepeatTime.Visibility = Visibility.Collapsed;

                lblSleepTime.Visibility = Visibility.Collapsed;
                stkSleepTime.Visibility = Visibility.Collapsed;

                lblKeySleepTime.Visibility = Visibility.Collapsed;
                stkKeySleepTime.Visibility = Visibility.Collapsed;

                lblLedOnFeedbackTime.Visibility = Visibility.Collapsed;
                stkLedOnFeedbackTime.Visibility = Visibility.Collapsed;

                lblLedOnFeedbackOrphanTime.Visibility = Visibility.Collapsed;
                stkLedOnFeedbackOrphanTime.Visibility = Visibility.Collapsed;

                lblOptionFlag.Visibility = Visibility.Collapsed;
                stkOptionFlag.Visibility = Visibility.Collapsed;

                lblBatteryLimit.Visibility = Visibility.Collapsed;
                stkBatteryLimit.Visibility = Visibility.Collapsed;
                stkKeyOnRepeatTime.Visibility = Visibility.Collapsed;
                lblKeyOnRepeatTime.Visibility = Visibility.Collapsed;
                expAdvanced.Visibility = Visibility.Collapsed;
                lblFastAnalogueRepeatTime.Visibility = Visibility.Collapsed;
                stklblFastAnalogueRepeatTime.Visibility = Visibility.Collapsed;
            }
        }

        private void LocalizeComponent()
        {
            this.lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            this.expHeader.Text = UILabels.AdvancedSettings.Localize();
            this.lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            this.lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
            this.lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            this.lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
            this.lblSleepTime.Content = UILabels.SleepTimeSec.Localize();
            this.lblKeySleepTime.Content = UILabels.KeySleepTimeMsec.Localize();
            this.lblLedOnFeedbackTime.Content = UILabels.LedOnFeedbackTimeMsec.Localize();
            this.lblLedOnFeedbackOrphanTime.Content = UILabels.LedOnFeedbackOrphanTimeMsec.Localize();
            this.lblOptionFlag.Content = UILabels.OptionFlag.Localize();
            this.lblBatteryLimit.Content = UILabels.BatteryLimitVolt.Localize();
            this.lblFastAnalogueRepeatTime.Content = UILabels.FastAnalogueRepeatTime.Localize();
            this.lblKeyOnRepeatTime.Content = UILabels.KeyOnRepeatTime.Localize();
        }

        #region IEditor Members

        /// <summary>
        /// Null before the first successful Bind and after Unbind.
        /// </summary>
        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    // Read before the combo's ItemsSource is cleared below, so the user's routing
                    // choice reaches the wizard view model. The cast expects the selected value to
                    // be a boxed int.
                    setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                    
                }
                // Reset runs only after the id has been stored. Dropping the reference makes a
                // later Unbind skip this block unless a new GetWizardViewModel action arrives.
                setViewModel.Reset();
                setViewModel = null;
            }
            _currentOption = null;
            this.DataContext = null;
            cbRoutingModule.ItemsSource = null;
            // This removes only bindings set on this control itself; child controls lose their
            // source through the DataContext set to null above.
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is ModSHxxXWLS4XFTOption option)
            {
                BindOption(option);
            }
            else
            {
                // Any other editable type gets only this warning, so the previous option and
                // DataContext stay in place.
                Logger.Warn("ModSHxxXWLS4Option: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(ModSHxxXWLS4XFTOption optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;
            // The combo shares ComboItems, so later refreshes made by Execute appear without
            // binding again.
            cbRoutingModule.ItemsSource = ComboItems;

            // Labels are recomputed right after binding so they match the bound option before any
            // edit. The sleep-dependent entries read spnSleepTime itself rather than its label, so
            // the order of these calls does not change their results.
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

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;


        #endregion

        private ObservableCollection<ComboItem> ComboItems { get; set; }

        /// <summary>
        /// Two action types are handled; any other action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            if (action is UserChangeAttachedNetwork)
            {
                var obj = action as UserChangeAttachedNetwork;
                // Rebuilds the combo's items in place from the selected network, passing the
                // module's own id to the utility.
                WirelessUtils.RefreshRouteComboBox(obj.SelectedNetwork, ComboItems, obj.CurrentModuleId);
            }
            else if (action is GetWizardViewModel)
            {
                setViewModel = action as GetWizardViewModel;
                // Preselects only when the wizard already holds a parent id; otherwise the combo
                // keeps whatever selection it has.
                if (setViewModel.CurrentViewModel.WirelessParentId != null)
                    cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                 
            }
        }

        /// <summary>
        ///     Questo Metodo Puo essere chiamato anche nell'event EditValueChanging di ogni singolo SpinEdit
        ///     in alternativa all'evento di EditValueChanging Globale di tutte le Spin Edit.
        /// </summary>
        /// <param name="senderSpin"></param>
        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            // The value is handled as a double, and the helper lookups below truncate it with
            // (int), so 2.7 becomes 2.
            double tmpTableVal = Convert.ToDouble(senderSpin.Value);


            // The branch is chosen by the control's x:Name string. Renaming a SpinEdit in XAML
            // without changing these strings leaves its label stale, and unmatched names do
            // nothing.
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                // The helper's result is multiplied by the raw table value. For example, a table
                // value of 3 with a helper result of 10 shows 30 (s). The current sleep spin value
                // is passed to the helper as well.
                double realVal = tmpTableVal * WirelessHelper.GetConfigurationRepeatTime((int)tmpTableVal, (int)spnSleepTime.Value);
                // Invariant culture fixes the decimal separator as a dot here, while the battery
                // label below formats with the current culture.
                lblOptConfigurationRepeatTime.Content = realVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                lblOptConfigurationListenTime.Content = WirelessHelper.GetConfigurationListenTime((int)tmpTableVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                // Diagnostic, orphan and key-on times also take the sleep spin's current value,
                // truncated to int.
                lblOptDiagnosticRepeatTime.Content = WirelessHelper.GetDiagnosticRepeatTime((int)tmpTableVal, (int)spnSleepTime.Value) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                lblOptOrphanRepeatTime.Content = WirelessHelper.GetOrphanRepeatTime((int)tmpTableVal, (int)spnSleepTime.Value) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnSleepTime"))
            {
                lblOptSleepTime.Content = WirelessHelper.GetSleepTime((int)tmpTableVal) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnKeySleepTime"))
            {
                lblOptKeySleepTime.Content = WirelessHelper.GetKeySleepTime((int)tmpTableVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnLedOnFeedbackTime"))
            {
                lblOptLedOnFeedbackTime.Content = WirelessHelper.GetLedOnFeedbackTime((int)tmpTableVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnLedOnFeedbackOrphanTime"))
            {
                lblOptLedOnFeedbackOrphanTime.Content = WirelessHelper.GetLedOnFeedbackOrphanTime((int)tmpTableVal) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnKeyOnRepeatTime"))
            {
                lblOptKeyOnRepeatTime.Content = WirelessHelper.GetKeyOnRepeatTime((int)tmpTableVal, (int)spnSleepTime.Value) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnOptionFlag"))
            {
                // The option flag has no readable conversion, so its label is blanked.
                lblOptOptionFlag.Content = "";
            }
            else if (senderSpin.Name.Equals("spnBatteryLimit"))
            {
                // The raw value is in hundredths of a volt, so 330 gives 3.3 V.
                double tmpRealVal = tmpTableVal / 100;
                lblOptBatteryLimit.Content = tmpRealVal + " V";
            }
        }

        private WirelessModuleConfigurationHelper WirelessHelper
        {
            // Fetched from the singleton on every access rather than cached in a field.
            get { return WirelessModuleConfigurationHelper.GetInstance(); }
        }

        /// <summary>
        /// Refreshes only the sender's label. When just the sleep spin changes, the labels that
        /// read spnSleepTime keep their old text until their own spin changes or BindOption runs
        /// again.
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
