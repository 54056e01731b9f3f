/*
 * Edits one ModSHDWWISENXXOption in a WPF view built on DevExpress editors. Bind accepts only that
 * option type: it makes the option the DataContext, fills the input sleep time combo with a fixed
 * list and refreshes the read-only label beside each spin editor. Execute handles two editor
 * actions. One rebuilds the shared routing module list, and the other stores a wizard view model
 * whose parent id preselects a routing module. Unbind copies the chosen routing module back into
 * that view model before resetting it and clearing every binding. Debug mode alone decides whether
 * the advanced timing fields are shown.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Interfaces;
using DevExpress.Xpf.Editors;
using NLog;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;
using FENTATIA.UI.Common;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Options.WirelessModule
{
    /// <summary>
    /// Interaction logic for SHDWWISENXXOptionModule.xaml
    /// </summary>
    public partial class SHDWWISENXXOptionModule : IEditor
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The option being edited. It is set by BindOption and returned through BoundElement, and
        /// it is null before the first bind and after Unbind.
        /// </summary>
        private ModSHDWWISENXXOption _currentOption = null;
        /// <summary>
        /// Kept from the time Execute receives a GetWizardViewModel until Unbind. Unbind needs it
        /// to write the selected routing module back.
        /// </summary>
        private FENTATIA.UI.Options.WirelessModule.EditorActions.GetWizardViewModel setViewModel;

        #endregion Fields

        #region Ctor

        public SHDWWISENXXOptionModule()
        {
            // Runs first because the named controls used below are created by InitializeComponent.
            // ComboItems is created once here and reused for every later bind.
            InitializeComponent();
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();
            LocalizeComponent();

            // Each advanced label and its stack panel switch together, along with the expander.
            // Collapsed, unlike Hidden, also frees the layout space they would occupy.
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
                expAdvanced.Visibility = System.Windows.Visibility.Visible;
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
                lblSleepTime.Visibility = System.Windows.Visibility.Collapsed;
                stkSleepTime.Visibility = System.Windows.Visibility.Collapsed;
                lblKeySleepTime.Visibility = System.Windows.Visibility.Collapsed;
                stkKeySleepTime.Visibility = System.Windows.Visibility.Collapsed;
                lblLedOnFeedbackTime.Visibility = System.Windows.Visibility.Collapsed;
                stkLedOnFeedbackTime.Visibility = System.Windows.Visibility.Collapsed;
                lblLedOnFeedbackOrphanTime.Visibility = System.Windows.Visibility.Collapsed;
                stkLedOnFeedbackOrphanTime.Visibility = System.Windows.Visibility.Collapsed;
                lblOptionFlag.Visibility = System.Windows.Visibility.Collapsed;
                stkOptionFlag.Visibility = System.Windows.Visibility.Collapsed;
                lblBatteryLimit.Visibility = System.Windows.Visibility.Collapsed;
                stkBatteryLimit.Visibility = System.Windows.Visibility.Collapsed;
                expAdvanced.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Fills the label texts through the Localize extension. It runs once from the constructor,
        /// so the texts reflect the language active when the editor is built.
        /// </summary>
        private void LocalizeComponent()
        {
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            lblInputSleepTime.Content = UILabels.InputSleepTime.Localize();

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
        }

        #endregion Ctor

        #region IEditableElement

        /// <summary>
        /// Returns null when nothing is bound.
        /// </summary>
        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        /// <summary>
        /// Write-back happens before Reset and before the field is cleared, because afterwards the
        /// wizard view model can no longer be reached. If no routing module is selected,
        /// WirelessParentId keeps its previous value.
        /// </summary>
        public void Unbind()
        {
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                }
                

                setViewModel.Reset();
                setViewModel = null;
            }

            _currentOption = null;
            // Clearing DataContext and ItemsSource, then removing all bindings, stops the released
            // option from still being updated by this view.
            DataContext = null;
            cbRoutingModule.ItemsSource = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Any other IEditable is only logged as a warning. The previously bound option, if any,
        /// stays bound.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is ModSHDWWISENXXOption)
                BindOption((ModSHDWWISENXXOption)objToEdit);
            else
                Logger.Warn(@"ModSHDWWISENXXOption: richiesto bind di elemento non di tipo opzione.");
        }

        #endregion

        #region IModOptionEditor

        public void BindOption(ModSHDWWISENXXOption optWindowSensor)
        {
            // ComboItems stays the same collection instance across binds, so content that Execute
            // adds later still shows up in the routing combo.
            cbRoutingModule.ItemsSource = ComboItems;
            // Each pair holds the shown number as Key and the stored number as Value, and the
            // shown order does not follow the stored values. For example, choosing the entry
            // displayed as 250 stores 0, and choosing 500 stores 4.
            List<KeyValuePair<int, int>> inputSleepTime = new List<KeyValuePair<int, int>>();
            inputSleepTime.Add(new KeyValuePair<int, int>(50, 1));
            inputSleepTime.Add(new KeyValuePair<int, int>(100, 2));
            inputSleepTime.Add(new KeyValuePair<int, int>(250, 0));
            inputSleepTime.Add(new KeyValuePair<int, int>(500, 4));
            inputSleepTime.Add(new KeyValuePair<int, int>(1000, 5));
            inputSleepTime.Add(new KeyValuePair<int, int>(2000, 6));
            inputSleepTime.Add(new KeyValuePair<int, int>(5000, 7));
            
            cbInputSleepTime.SelectedValuePath = "Value";
            cbInputSleepTime.DisplayMemberPath = "Key";
            cbInputSleepTime.ItemsSource = inputSleepTime;

            // The option becomes the DataContext before the labels are refreshed, so the spin
            // editors can already show the option's bound values when UpdateSpinEditValue reads
            // them.
            _currentOption = optWindowSensor;
            DataContext = optWindowSensor;

            // Each call derives its label only from the current spin values. Several of them read
            // spnSleepTime directly rather than its label, so the order of these calls does not
            // change the results.
            UpdateSpinEditValue(spnConfigurationRepeatTime);
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);
            UpdateSpinEditValue(spnSleepTime);
            UpdateSpinEditValue(spnKeySleepTime);
            UpdateSpinEditValue(spnLedOnFeedbackTime);
            UpdateSpinEditValue(spnLedOnFeedbackOrphanTime);
            UpdateSpinEditValue(spnOptionFlag);
            UpdateSpinEditValue(spnBatteryLimit);
        }

        #endregion IModOptionEditor
        #region IEditor

        //Eventi
        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        public EditorUiRequirements UiRequirements
        {
            // This editor asks the host for no extra UI features.
            get { return EditorUiRequirements.None; }
        }

        #endregion IEditor

        #region Properties
        /// <summary>
        /// The list of routing modules offered in cbRoutingModule.
        /// WirelessUtils.RefreshRouteComboBox changes its content in place, and the combo follows
        /// those changes because the collection is observable.
        /// </summary>
        ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }
        #endregion

        #region Functions
        /// <summary>
        /// Action types other than the two checked below are ignored without any message.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            if (action is UserChangeAttachedNetwork)
            {
                var data = action as UserChangeAttachedNetwork;
                // Rebuilds the routing module choices from the selected network, passing the
                // current module id along with it.
                WirelessUtils.RefreshRouteComboBox(data.SelectedNetwork, ComboItems, data.CurrentModuleId);
            }
            else if (action is FENTATIA.UI.Options.WirelessModule.EditorActions.GetWizardViewModel)
            {
                // Only a parent id that has a value changes the selection. Without one, the combo
                // keeps whatever it currently shows.
                setViewModel = action as FENTATIA.UI.Options.WirelessModule.EditorActions.GetWizardViewModel;

                if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
                {
                    cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                }
            }
        }

        /// <summary>
        /// Picks the label to refresh by the control's Name. Spin editors with any other name leave
        /// all labels unchanged.
        /// </summary>
        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            // The spin value is converted to double, and each (int) cast below drops the
            // fractional part, so 2.7 is passed to the helper as 2.
            double value = Convert.ToDouble(senderSpin.Value);

            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
                lblOptConfigurationRepeatTime.Content = (value * WirelessHelper.GetConfigurationRepeatTime((int)value, (int)spnSleepTime.Value)).ToString(CultureInfo.InvariantCulture) + " (s)";
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
                lblOptConfigurationListenTime.Content = WirelessHelper.GetConfigurationListenTime((int)value) + " (msec)";
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
                lblOptDiagnosticRepeatTime.Content = WirelessHelper.GetDiagnosticRepeatTime((int)value, (int)spnSleepTime.Value) + " (s)";
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
                lblOptOrphanRepeatTime.Content = WirelessHelper.GetOrphanRepeatTime((int)value, (int)spnSleepTime.Value) + " (s)";
            else if (senderSpin.Name.Equals("spnSleepTime"))
                lblOptSleepTime.Content = WirelessHelper.GetSleepTime((int)value) + " (s)";
            else if (senderSpin.Name.Equals("spnKeySleepTime"))
                lblOptKeySleepTime.Content = WirelessHelper.GetKeySleepTime((int)value) + " (msec)";
            else if (senderSpin.Name.Equals("spnLedOnFeedbackTime"))
                lblOptLedOnFeedbackTime.Content = WirelessHelper.GetLedOnFeedbackTime((int)value) + " (msec)";
            else if (senderSpin.Name.Equals("spnLedOnFeedbackOrphanTime"))
                lblOptLedOnFeedbackOrphanTime.Content = WirelessHelper.GetLedOnFeedbackOrphanTime((int)value) + " (msec)";
            else if (senderSpin.Name.Equals("spnOptionFlag"))
                lblOptOptionFlag.Content = "";
            else if(senderSpin.Name.Equals("spnBatteryLimit"))
                lblOptBatteryLimit.Content = (value/100).ToString() + " V";
            
        }

        /// <summary>
        /// Fetches the shared helper through GetInstance on every access and keeps no reference to
        /// it.
        /// </summary>
        private WirelessModuleConfigurationHelper WirelessHelper
        {
            get
            {
                return WirelessModuleConfigurationHelper.GetInstance();
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the companion label of the spin editor that raised the event. Senders that are
        /// not a SpinEdit are ignored.
        /// </summary>
        private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
        {
            if (sender is SpinEdit)
                UpdateSpinEditValue(sender as SpinEdit);
        }
    }
}
