/*
 * A WPF user control for editing a ModSHDWEM16A230Option. Bind or BindOption makes the option the
 * DataContext and gives the routing combo box the shared ComboItems collection. Execute then
 * responds to editor actions. A network change refills ComboItems, and a wizard view model is
 * stored so that its parent id can preselect the combo. Unbind writes the current combo selection
 * back into that view model before resetting it and clearing every binding. The spin editors show
 * the real duration that each raw value stands for in a label beside them. The timing fields
 * appear only in debug mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;

namespace FENTATIA.UI.Options.WirelessModule
{
    /// <summary>
    /// Interaction logic for SHDWEM16A230OptionModule.xaml
    /// </summary>
    public partial class SHDWEM16A230OptionModule : UserControl, IEditor
    {
        #region Properties
        /// <summary>
        /// Used only to warn when Bind receives an object that is not a ModSHDWEM16A230Option.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returned as BoundElement. It is null before the first successful bind, after Unbind, and
        /// after a bind with the wrong type if nothing was bound before.
        /// </summary>
        private ModSHDWEM16A230Option _currentOption;
        /// <summary>
        /// Set by a GetWizardViewModel action in Execute and kept until Unbind, which reads it,
        /// resets it and drops it.
        /// </summary>
        private GetWizardViewModel setViewModel;
        /// <summary>
        /// Oggetto usato per passare alla view le label delle combobox
        /// </summary>
        private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public SHDWEM16A230OptionModule()
        {
            InitializeComponent();
            // Created once and never replaced. BindOption hands this same instance to the combo,
            // and RefreshRouteComboBox fills it, so the combo follows each refresh through
            // collection-change notifications.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();
            // Runs after InitializeComponent because it writes into controls that the XAML
            // creates.
            LocalizeComponent();

            //update spin button values
            UpdateSpinEditValue(spnConfigurationRepeatTime);
            // Only these four spin editors get a computed readout; spnFastAnalogueRefreshTime has
            // none.
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);

            // Both branches set every timing control explicitly, so the visibility declared in
            // XAML has no effect.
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
                lblFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Visible;
                spnFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Visible;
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
                lblFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Collapsed;
                spnFastAnalogueRefreshTime.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// localize all the control of the window
        /// </summary>
        private void LocalizeComponent()
        {
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            // The same localized text is used for both the radio button's content and its tooltip.
            rbDisableAnalogueVariables.Content = rbDisableAnalogueVariables.ToolTip = UILabels.None.Localize();
            lbNumberOfVariables.Content = UILabels.NumberOfVariables.Localize();
            //expAdvanced
            expHeader.Text = UILabels.AdvancedSettings.Localize();
            lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize();
            lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize();
            lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize();
            lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize();
            lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
            lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
            lblFastAnalogueRefreshTime.Content = UILabels.FastAnalogueRefreshTimeMin.Localize();
        }
        #endregion
        #region IEditor Members

        /// <summary>
        /// Element edited by this IEditor
        /// </summary>
        public IEditable BoundElement
        {
            // Exposed as IEditable, so callers cannot see the concrete option type.
            get { return _currentOption; }
        }

        /// <summary>
        /// Unbinds the UI from the module
        /// </summary>
        public void Unbind()
        {
            // The view model is written back only if Execute stored one since the last Unbind.
            if (setViewModel != null)
            {
                // With no selection, WirelessParentId keeps its earlier value instead of being
                // cleared.
                if (cbRoutingModule.SelectedValue != null)//serve per non cancellare l'elemento precedentemente selezionato
                {
                    // The write happens before ItemsSource is cleared further down, while the
                    // selection still exists. The cast expects SelectedValue to be an int.
                    setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                }
                setViewModel.Reset();
                setViewModel = null;
            }

            // Clearing the option, DataContext, items and bindings leaves the control ready for
            // the next Bind.
            _currentOption = null;
            this.DataContext = null;
            cbRoutingModule.ItemsSource = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Binds the specified editable option
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            var emOption = objToEdit as ModSHDWEM16A230Option;
            // With an object of the wrong type, the previous binding stays as it is and only a
            // warning is logged.
            if (emOption != null)
            {
                BindOption(emOption);
            }
            else
            {
                Logger.Warn("ModSHDWEM16A230Option: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Public, so callers that already hold the concrete type can skip the type check in Bind.
        /// </summary>
        public void BindOption(ModSHDWEM16A230Option optEmSensor)
        {
            _currentOption = optEmSensor;
            this.DataContext = optEmSensor;
            cbRoutingModule.ItemsSource = ComboItems;
        }

        /// <summary>
        /// Evento scatenato ogni volta che viene cambiato lo stato dello useControl
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CS0067:The event is never used", Justification = "Required by IEditor definition")]
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Specifies edit window behavior
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            // The edit window gets no special requirements from this editor.
            get { return EditorUiRequirements.None; }
        }

        #endregion

        #region IEditor Members

        public void Execute(IEditorAction action)
        {
            // Action types other than these two are ignored.
            if (action is UserChangeAttachedNetwork)
            {
                UserChangeAttachedNetwork ev = action as UserChangeAttachedNetwork;
                // Rebuilds ComboItems in place from the chosen network. The current module id is
                // passed along with it.
                FENTATIA.UI.Options.WirelessModule.WirelessUtils.RefreshRouteComboBox(ev.SelectedNetwork, ComboItems, ev.CurrentModuleId);
                // Returns early so that a network-change action never reaches the wizard branch.
                return;
            }
            if (action is GetWizardViewModel)
            {
                setViewModel = action as GetWizardViewModel;
                // With a null parent id, the combo keeps whatever selection it already has.
                if (setViewModel.CurrentViewModel.WirelessParentId != null)
                {
                    cbRoutingModule.SelectedValue = (int)setViewModel.CurrentViewModel.WirelessParentId;
                }
            }
        }
        #endregion

        /// <summary>
        /// Spin event changing event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
        {
            // Non-SpinEdit senders are ignored.
            if (sender is SpinEdit)
            {
                UpdateSpinEditValue(sender as SpinEdit);
            }
        }

        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            // Every formula below truncates the value with an int cast, so 3.7 is treated as 3.
            double newValue = Convert.ToDouble(senderSpin.Value);
            // Matches the XAML control names as strings. A renamed spin editor would fall through
            // every branch, and its label would silently stop updating.
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                // Each step adds 2.5 s to a 2.5 s base. A value of 0 shows "2.5 (s)", and a value
                // of 3 shows 3*2.5+2.5 = "10 (s)".
                lblOptConfigurationRepeatTime.Content = ((int)newValue * 2.5 + 2.5).ToString() + " (s)";
            }
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                // Adds a 50 msec offset to the value, so 10 shows "60 (msec)".
                lblOptConfigurationListenTime.Content = ((int)newValue + 50).ToString() + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                // Steps of 8 s, counted from one. A value of 0 shows "8 (s)", and a value of 3
                // shows (3+1)*8 = "32 (s)".
                lblOptDiagnosticRepeatTime.Content = (((int)newValue + 1) * 8).ToString() + " (s)";
            }
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                // Uses the same formula as the diagnostic time, so equal values show equal
                // durations.
                lblOptOrphanRepeatTime.Content = (((int)newValue + 1) * 8).ToString() + " (s)";
            }
        }

        
    }
}
