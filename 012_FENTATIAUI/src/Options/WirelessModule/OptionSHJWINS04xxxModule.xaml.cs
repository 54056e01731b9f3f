/*
 * Code-behind for a WPF editor panel that edits a ModSHJWINS04xxxOption. BindOption stores the
 * option as the DataContext, enables or forces off the two counting-people groups from the owner
 * module's input channel modes, and seeds the radio buttons and spinners before it attaches change
 * handlers. From then on the handlers copy each user change straight into the option. Execute
 * refreshes the routing-module combo or keeps a wizard view model. Unbind copies the analogue
 * spinners back, writes the chosen routing parent into that view model, detaches the handlers and
 * clears the bindings, so each Bind must be paired with one Unbind.
 */
namespace FENTATIA.UI.Options.WirelessModule
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Common;
    using DevExpress.Xpf.Editors;
    using Extensions;
    using Microsoft.Win32;
    using Model;
    using Model.Common;
    using Model.Installation;
    using Model.Interfaces;
    using Model.Options;
    using Model.Options.WirelessModule;
    using NLog;
    using ObjectModel.Interfaces;
    using FENTATIA.Common;
    using FENTATIA.Extensions;

    /// <summary>
    ///     Interaction logic for OptionSHJWINS04xxxModule.xaml
    /// </summary>
    public partial class OptionSHJWINS04xxxModule : IEditor
    {
        #region Fields

        private static readonly ILogger Logger =
            LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Option being edited, set by BindOption and cleared by Unbind; the change handlers
        /// dereference it, which works because they are attached only between those two calls.
        /// </summary>
        private ModSHJWINS04xxxOption _currentOption;
        /// <summary>
        /// Wizard view model received through Execute; kept until Unbind writes the selected
        /// routing parent into it and resets it.
        /// </summary>
        private EditorActions.GetWizardViewModel setViewModel;

        #endregion
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="OptionSHJWINS04xxxModule" /> class.
        /// </summary>
        public OptionSHJWINS04xxxModule()
        {
            this.InitializeComponent();
            // Created once per control; the same instance becomes the combo's ItemsSource on every
            // bind and is passed to WirelessUtils.RefreshRouteComboBox.
            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();
            LocalizeComponent();

            // The timing spinners, transmission power and advanced expander are shown only in
            // debug mode and collapsed otherwise.
            if (Installation.GetInstance().IsDebugMode)
            {
                this.lblConfigurationRepeatTime.Visibility = Visibility.Visible;
                this.stkConfigurationRepeatTime.Visibility = Visibility.Visible;
                this.lblConfigurationListenTime.Visibility = Visibility.Visible;
                this.stkConfigurationListenTime.Visibility = Visibility.Visible;
                this.lblDiagnosticRepeatTime.Visibility = Visibility.Visible;
                this.stkDiagnosticRepeatTime.Visibility = Visibility.Visible;
                this.lblOrphanRepeatTime.Visibility = Visibility.Visible;
                this.stkOrphanRepeatTime.Visibility = Visibility.Visible;
                this.ucTxRadioPower.Visibility = Visibility.Visible;
                this.lblTxRadioPower.Visibility = Visibility.Visible;
                this.expAdvanced.Visibility = Visibility.Visible;
            }
            else
            {
                this.lblConfigurationRepeatTime.Visibility = Visibility.Collapsed;
                this.stkConfigurationRepeatTime.Visibility = Visibility.Collapsed;
                this.lblConfigurationListenTime.Visibility = Visibility.Collapsed;
                this.stkConfigurationListenTime.Visibility = Visibility.Collapsed;
                this.lblDiagnosticRepeatTime.Visibility = Visibility.Collapsed;
                this.stkDiagnosticRepeatTime.Visibility = Visibility.Collapsed;
                this.lblOrphanRepeatTime.Visibility = Visibility.Collapsed;
                this.stkOrphanRepeatTime.Visibility = Visibility.Collapsed;
                this.ucTxRadioPower.Visibility = Visibility.Collapsed;
                this.lblTxRadioPower.Visibility = Visibility.Collapsed;
                this.expAdvanced.Visibility = Visibility.Collapsed;
            }
        }
		#endregion
        #region Properties

        /// <summary>
        /// Null before the first Bind and after Unbind.
        /// </summary>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

		public void Unbind()
		{
            // These two spinners are not written through handlers, so their values reach the
            // option only here; the int cast drops fractions, e.g. 12.9 becomes 12.
            _currentOption.FastAnalogueRefreshTime = (int)spnFastAnalogueRefreshTime.Value;
            _currentOption.PeriodicAnalogNotifyTime = (int)spnPeriodicAnalogNotifyTime.Value;

            // The routing choice is written only when a wizard view model arrived through Execute,
            // and only if the combo has a selection.
            if (setViewModel != null)
            {
                if (CbRoutingModule.SelectedValue != null)
                {
                    setViewModel.CurrentViewModel.WirelessParentId = (int)CbRoutingModule.SelectedValue;
                }

                // Setting the field to null after Reset keeps a second Unbind from writing the
                // parent id again.
                setViewModel.Reset();
                setViewModel = null;
            }

            _currentOption.UpdateReadAddress();

            // Removes exactly the handlers BindOption attached, so a later BindOption does not
            // attach them twice and no handler writes into an option after it is released.
            rbCountingPeopleEnabledOnCh1Ch2.rdbYes.Checked -= evChange;
            rbCountingPeopleEnabledOnCh1Ch2.rdbNo.Checked -= evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbYes.Checked -= evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbNo.Checked -= evChange;
            rbCh1First.Checked -= evChange;
            rbCh2First.Checked -= evChange;
            rbCh3First.Checked -= evChange;
            rbCh4First.Checked -= evChange;
            spnAutocountTimeout.EditValueChanged -= spnAutocountTimeout_EditValueChanged;
            // Dropping the DataContext and clearing the bindings detaches this control from the
            // option before the reference is cleared.
            DataContext = null;
			BindingOperations.ClearAllBindings(this);
			_currentOption = null;
		}

		public void Bind(IEditable objToEdit)
		{
			// Only a ModSHJWINS04xxxOption is accepted; anything else is logged as a warning and
			// the control keeps its current state.
			if (objToEdit is ModSHJWINS04xxxOption optionModule)
				BindOption(optionModule);
			else
				Logger.Warn("OptionCountingPeople: richiesto bind di elemento non di tipo opzione.");
		}

		public void BindOption(ModSHJWINS04xxxOption optionModule)
        {
            _currentOption = optionModule;
			DataContext = optionModule;

            // Without an owner the counting setup and the timing label refresh are skipped, but
            // handlers are still attached and the analogue spinners still seeded.
            if (optionModule.Owner != null)
            {
                var moduleWithOption = optionModule.Owner as IModule;
                stkContent.Visibility = optionModule.AreAutoCountingOptionsHide ? Visibility.Collapsed : Visibility.Visible;

                if (moduleWithOption != null)
                {
                    // && binds tighter than ||, so this reads (SHJWINS04115 with 4 inputs) or
                    // (SHJWINS04230 with 5 inputs); both give at least the four inputs indexed
                    // below.
                    if (moduleWithOption.PartNumber.Equals("SHJWINS04115") &&
                        moduleWithOption.ProvidedSignals[SignalDirections.Input].Count == 4 ||
                        moduleWithOption.PartNumber.Equals("SHJWINS04230") &&
                        moduleWithOption.ProvidedSignals[SignalDirections.Input].Count == 5)
                    {
                        // True only when inputs 0 and 1 are both In_Real_Analogue_Pulse; this
                        // gates the Ch1/Ch2 counting group.
                        var isInputChannelNotAvailableCh1Ch2 =
                            moduleWithOption.ProvidedSignals[SignalDirections.Input][0].CurrentWorkMode ==
                            SignalModalities.In_Real_Analogue_Pulse &&
                            moduleWithOption.ProvidedSignals[SignalDirections.Input][1].CurrentWorkMode ==
                            SignalModalities.In_Real_Analogue_Pulse;
                        
                        var isInputChannelNotAvailableCh3Ch4 =
                            moduleWithOption.ProvidedSignals[SignalDirections.Input][2].CurrentWorkMode ==
                            SignalModalities.In_Real_Analogue_Pulse &&
                            moduleWithOption.ProvidedSignals[SignalDirections.Input][3].CurrentWorkMode ==
                            SignalModalities.In_Real_Analogue_Pulse;
                        
                        // A pair whose channels are not both in pulse mode is disabled and its
                        // counting flag forced false, so the option never keeps counting enabled
                        // on unusable channels.
                        rbCountingPeopleEnabledOnCh1Ch2.IsEnabled = isInputChannelNotAvailableCh1Ch2;
                        rbCountingPeopleEnabledOnCh3Ch4.IsEnabled = isInputChannelNotAvailableCh3Ch4;

                        if (!isInputChannelNotAvailableCh1Ch2)
                        {
                            _currentOption.CountingPeopleEnabledOnCh1Ch2 = false;
                        }

                        if (!isInputChannelNotAvailableCh3Ch4)
                        {
                            _currentOption.CountingPeopleEnabledOnCh3Ch4 = false;
                        }
                    }

                    // Seeding happens before the handlers are attached at the end of the method,
                    // so these assignments do not fire evChange and write back into the option.
                    rbCountingPeopleEnabledOnCh1Ch2.IsChecked = _currentOption.CountingPeopleEnabledOnCh1Ch2;
                    rbCountingPeopleEnabledOnCh3Ch4.IsChecked = _currentOption.CountingPeopleEnabledOnCh3Ch4;
                    // Each pair has two mutually exclusive radio buttons; the option stores only
                    // whether the second channel counts first, so the first button gets the
                    // negation.
                    if(_currentOption.EnableCountingOnCh2First)
                    {
                        rbCh1First.IsChecked = false;
                        rbCh2First.IsChecked = true;
                    }
                    else
                    {
                        rbCh1First.IsChecked = true;
                        rbCh2First.IsChecked = false;
                    }
                    if(_currentOption.EnableCountingOnCh4First)
                    {
                        rbCh3First.IsChecked = false;
                        rbCh4First.IsChecked = true;
                    }
                    else
                    {
                        rbCh3First.IsChecked = true;
                        rbCh4First.IsChecked = false;
                    }

                    // The option stores the timeout in milliseconds and the spinner shows seconds,
                    // e.g. 2500 becomes 2.5.
                    spnAutocountTimeout.Value = (decimal)(_currentOption.TimeoutTimeBase / 1000.0);
                }

                // Refreshes the derived-time labels next to the four timing spinners from their
                // current values.
                UpdateSpinEditValue(spnConfigurationRepeatTime);
                UpdateSpinEditValue(spnConfigurationListenTime);
                UpdateSpinEditValue(spnDiagnosticRepeatTime);
                UpdateSpinEditValue(spnOrphanRepeatTime);
            }

            rbCountingPeopleEnabledOnCh1Ch2.rdbYes.Checked += evChange;
            rbCountingPeopleEnabledOnCh1Ch2.rdbNo.Checked += evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbYes.Checked += evChange;
            rbCountingPeopleEnabledOnCh3Ch4.rdbNo.Checked += evChange;
            rbCh1First.Checked += evChange;
            rbCh2First.Checked += evChange;
            rbCh3First.Checked += evChange;
            rbCh4First.Checked += evChange;
            spnAutocountTimeout.EditValueChanged += spnAutocountTimeout_EditValueChanged;
            // ComboItems can be changed later through Execute without reassigning the source.
            CbRoutingModule.ItemsSource = ComboItems;
            spnFastAnalogueRefreshTime.Value = _currentOption.FastAnalogueRefreshTime;
            spnPeriodicAnalogNotifyTime.Value = _currentOption.PeriodicAnalogNotifyTime;
        }

        /// <summary>
        /// Picks the label by the spinner's Name and shows a derived time; the raw value is
        /// truncated to int first, so 3.9 is treated as 3.
        /// </summary>
        private void UpdateSpinEditValue(SpinEdit senderSpin)
        {
            var senderSpinValue = Convert.ToDouble(senderSpin.Value);
            if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
            {
                // Steps of 2.5 s offset by 2.5 s, e.g. 3 gives 3 * 2.5 + 2.5 = 10 (s).
                lblOptConfigurationRepeatTime.Content = ((int)senderSpinValue * 2.5 + 2.5) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
            {
                // Fixed 50 ms offset, e.g. 10 gives 60 (msec).
                lblOptConfigurationListenTime.Content = ((int)senderSpinValue + 50) + " (msec)";
            }
            else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
            {
                // Steps of 8 s counted from one, e.g. 2 gives (2 + 1) * 8 = 24 (s); the orphan
                // spinner below uses the same formula.
                lblOptDiagnosticRepeatTime.Content = (((int)senderSpinValue + 1) * 8) + " (s)";
            }
            else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
            {
                lblOptOrphanRepeatTime.Content = (((int)senderSpinValue + 1) * 8) + " (s)";
            }
        }

        private void spnAutocountTimeout_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Reverse of the conversion in BindOption, e.g. 2.5 s is stored as 2500.
            _currentOption.TimeoutTimeBase = (double)spnAutocountTimeout.Value * 1000.0;
        }

        /// <summary>
        /// Shared by all counting radio buttons; whichever one fires, all four settings are re-read
        /// from the controls and copied into the option.
        /// </summary>
        private void evChange(object sender, RoutedEventArgs e)
        {
            _currentOption.CountingPeopleEnabledOnCh1Ch2 = rbCountingPeopleEnabledOnCh1Ch2.IsChecked;
            _currentOption.CountingPeopleEnabledOnCh3Ch4 = rbCountingPeopleEnabledOnCh3Ch4.IsChecked;
            // Only the second-channel buttons are read, because their state alone decides the
            // stored flag; a null IsChecked leaves the stored value as it is.
            if(rbCh2First.IsChecked != null)
            {
                _currentOption.EnableCountingOnCh2First = rbCh2First.IsChecked.Value;
            }
            if (rbCh4First.IsChecked != null)
            {
                _currentOption.EnableCountingOnCh4First = rbCh4First.IsChecked.Value;
            }
        }
        #endregion

		#region Events
		public event EventHandler<StateChangedEventArgs> StateChanged;
		#endregion


		#region Methods

		private void LocalizeComponent()
        {
            rbCountingPeopleEnabledOnCh1Ch2.YesCaption = UILabels.AutocountFunctionActiveOnCh1Ch2.Localize();
            rbCountingPeopleEnabledOnCh3Ch4.YesCaption = UILabels.AutocountFunctionActiveOnCh3Ch4.Localize();
            lblAutocountTimeout.Content = UILabels.AutocountTimeoutSec.Localize();
            lblCountingCh1Ch2First.Content = UILabels.IncrementalCountingDirectionCh1Ch2.Localize();
            lblCountingCh3Ch4First.Content = UILabels.IncrementalCountingDirectionCh3Ch4.Localize();
            rbCh1First.ToolTip = UILabels.Channel1First.Localize();
            rbCh2First.ToolTip = UILabels.Channel2First.Localize();
            rbCh3First.ToolTip = UILabels.Channel3First.Localize();
            rbCh4First.ToolTip = UILabels.Channel4First.Localize();

            expHeader.Text = UILabels.AdvancedSettings.Localize();
            lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
            lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
            lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
            lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
            lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();

            // The two analogue labels get a unit suffix from MeasureUnits after the localized
            // caption.
            lblFastAnalogueRefreshTime.Content = $"{UILabels.FastAnalogueRepeatTime.Localize()} ({MeasureUnits.Volt.Localize()})";
            lblPeriodicAnalogNotifyTime.Content = $"{UILabels.PeriodicAnalogNotifyTime.Localize()} ({MeasureUnits.Milliampere.Localize()})";
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
        }

        /// <summary>
        ///     Gets the UI requirements.
        /// </summary>
        /// <returns>An instance of <see cref="EditorUiRequirements" />.</returns>
        public EditorUiRequirements UiRequirements
        {
            // This editor asks for no extra UI from its host.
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
            // A network change rebuilds the routing candidates for the selected network, passing
            // the current module id along with it.
            if (action is EditorActions.UserChangeAttachedNetwork)
            {
                var wirelessAction = action as EditorActions.UserChangeAttachedNetwork;
                WirelessUtils.RefreshRouteComboBox(wirelessAction.SelectedNetwork, ComboItems, wirelessAction.CurrentModuleId);
            }
            else if (action is EditorActions.GetWizardViewModel)
            {
                // The view model is kept for Unbind; an existing WirelessParentId is preselected
                // in the routing combo.
                setViewModel = action as EditorActions.GetWizardViewModel;
                if(setViewModel.CurrentViewModel.WirelessParentId != null)
                {
                    CbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
                }
            }
        }

        /// <summary>
        /// Refreshes the derived label of whichever SpinEdit raised the event; other senders are
        /// ignored.
        /// </summary>
        private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
        {
            if (sender is SpinEdit)
                UpdateSpinEditValue(sender as SpinEdit);
        }

		#endregion
	}
}
