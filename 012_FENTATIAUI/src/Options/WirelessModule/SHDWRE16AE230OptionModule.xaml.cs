/*
 * Provides a WPF editor panel for one wireless module option, with a routing combo and
 * spinner-based timing settings. Bind or BindOption stores the option as both the bound element
 * and the DataContext, and points the routing combo at one shared collection of id/name pairs.
 * Execute handles editor actions: a network change refills that collection through WirelessUtils,
 * and a wizard view-model action is kept so its stored parent id can preselect the combo. Unbind
 * writes the chosen routing id back into that kept view model, resets it and clears the bindings,
 * so it should run before the panel is bound again. Four spinners each show a derived time in a
 * neighbouring label, and the timing rows are visible only in debug installations.
 */
namespace FENTATIA.UI.Options.WirelessModule
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using DevExpress.Xpf.Editors;
    using NLog;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options.WirelessModule;
    using FENTATIA.ObjectModel.Interfaces;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// The wizard for the SHDWRE16AE230 module option module.
    /// </summary>
    public partial class SHDWRE16AE230OptionModule : UserControl, IEditor
    {
        #region Private Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until Bind or BindOption runs, and set back to null by Unbind.
        /// </summary>
        private ModSHDWRE16AE230Option _currentOption;
        /// <summary>
        /// Set only when Execute receives a GetWizardViewModel action, and read by Unbind to write
        /// back the routing choice before it is reset and dropped.
        /// </summary>
        private EditorActions.GetWizardViewModel setViewModel;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SHDWRE16AE230OptionModule"/> class.
        /// </summary>
        public SHDWRE16AE230OptionModule()
        {
            InitializeComponent();
            // Created once per control, before any binding, so the instance BindOption hands to
            // the combo is the same one Execute later refills.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();

            LocalizeComponent();

            // These calls fill the derived labels from the spinners' starting values, because the
            // change handler only runs after an edit.
            UpdateSpinEditValue(spnConfigurationRepeatTime);
            UpdateSpinEditValue(spnConfigurationListenTime);
            UpdateSpinEditValue(spnDiagnosticRepeatTime);
            UpdateSpinEditValue(spnOrphanRepeatTime);

            // Visibility of the timing rows is decided once, in the constructor, from the
            // installation's debug flag.
            if (FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode)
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

        #endregion Public Constructors

        #region Private Methods

        private void LocalizeComponent()
        {
            this.lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            // The same localized text is used for both the tooltip and the visible content.
            this.rbDisableAnalogueVariables.ToolTip = this.rbDisableAnalogueVariables.Content = UILabels.None.Localize();
            this.lbNumberOfVariables.Content = UILabels.NumberOfVariables.Localize();
            this.expHeader.Text = UILabels.AdvancedSettings.Localize();
            this.lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize();
            this.lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize();
            this.lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize();
            this.lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize();
            this.lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            this.lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
            this.lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            this.lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
            this.lblFastAnalogueRefreshTime.Content = UILabels.FastAnalogueRefreshTimeMin.Localize();
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Gets the element in edit.
        /// </summary>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        #endregion Public Properties

        /// <summary>
        /// Deassociazione (Unbind) dell'elemento da visualizzare nel form.
        /// </summary>
        public void Unbind()
        {
            // The combo selection is written back only if a wizard view model was received through
            // Execute, and is otherwise discarded.
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    // The cast assumes the selected value is an int, matching the int keys of
                    // ComboItems.
                    setViewModel.CurrentViewModel.WirelessParentId = (int) cbRoutingModule.SelectedValue;
                }

                setViewModel.Reset();
                setViewModel = null;
            }

            _currentOption = null;
            DataContext = null;

            // This detaches the combo, but ComboItems keeps its entries for the next BindOption.
            cbRoutingModule.ItemsSource = null;

            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Associazione di oggetto del modello al componente grafico.
        /// </summary>
        /// <param name="objToEdit">
        /// The obj To Edit.
        /// </param>
        public void Bind(IEditable objToEdit)
        {
            // Null or any other type only logs a warning and leaves the current binding unchanged.
            if (objToEdit as ModSHDWRE16AE230Option is ModSHDWRE16AE230Option option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("ModSHDWRE16AE230Option: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// The bind option.
        /// </summary>
        /// <param name="optEmSensor">
        /// The opt em sensor.
        /// </param>
        public void BindOption(ModSHDWRE16AE230Option optEmSensor)
        {
            _currentOption = optEmSensor;
            DataContext = optEmSensor;
            // The list stays empty until a UserChangeAttachedNetwork action refills it.
            cbRoutingModule.ItemsSource = ComboItems;
        }

        /// <summary>
        /// Evento di cambiamento di stato della completezza e correttezza dei dati imputatti nel pannello
        /// </summary>
        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Richiesta di specifiche per l'UI
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

        /// <summary>
        /// The execute.
        /// </summary>
        /// <param name="action">
        /// The action.
        /// </param>
        public void Execute(IEditorAction action)
        {
            if (action is EditorActions.UserChangeAttachedNetwork)
            {
                var evtArgs = action as EditorActions.UserChangeAttachedNetwork;
                // The shared collection is refilled in place, and because it is observable the
                // bound combo reflects the new entries.
                WirelessUtils.RefreshRouteComboBox(evtArgs.SelectedNetwork, this.ComboItems, evtArgs.CurrentModuleId);
                return;
            }

            if (action is EditorActions.GetWizardViewModel)
            {
                // A later action of this kind replaces the stored one without resetting it first.
                this.setViewModel = action as EditorActions.GetWizardViewModel;
                // The combo is preselected only when a parent id is stored, and is otherwise left
                // as it is.
                if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
                {
                    cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                }
            }
        }

        /// <summary>
        /// This handler recomputes the derived label for whichever spinner raised the event, and
        /// ignores any sender that is not a SpinEdit.
        /// </summary>
        private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
        {
            if (sender is SpinEdit)
            {
                UpdateSpinEditValue(sender as SpinEdit);
            }
        }

        /// <summary>
        /// The formula is chosen by the control's name, so renaming a spinner stops its label from
        /// updating. Spinners not listed here, such as spnFastAnalogueRefreshTime, get no derived
        /// label.
        /// </summary>
        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            double value = System.Convert.ToDouble(senderSpin.Value);
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                // Only the value is truncated before the arithmetic, in 2.5-second steps starting
                // at 2.5: a value of 3 gives 3 * 2.5 + 2.5 = 10, shown as "10 (s)".
                lblOptConfigurationRepeatTime.Content = ((int)value * 2.5 + 2.5).ToString() + " (s)";
            }
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                // This adds a 50 ms offset: a value of 20 shows "70 (msec)".
                lblOptConfigurationListenTime.Content = ((int)value + 50).ToString() + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                // This uses 8-second steps starting at 8: a value of 2 gives (2 + 1) * 8 = 24,
                // shown as "24 (s)".
                lblOptDiagnosticRepeatTime.Content = (((int)value + 1) * 8).ToString() + " (s)";
            }
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                // This uses the same formula as the diagnostic time: a value of 0 shows "8 (s)".
                lblOptOrphanRepeatTime.Content = (((int)value + 1) * 8).ToString() + " (s)";
            }
        }
    }
}
