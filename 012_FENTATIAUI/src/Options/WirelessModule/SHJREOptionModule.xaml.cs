/*
 * WPF editor for a ModSHJREOption, taking the option as its DataContext and filling a
 * routing-module combo box. Bind sets the option and gives the combo the ComboItems collection.
 * Execute then reacts to editor actions: a network change refreshes ComboItems through
 * WirelessUtils, and a wizard view model is stored and its parent id preselected in the combo.
 * Unbind writes the combo choice back to that view model before clearing everything. The timing
 * spin editors show a derived value in a companion label, and they are visible only in debug mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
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
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.UI.Options.WirelessModule
{
	/// <summary>
	/// Option module for SHJRE
	/// </summary>
	public partial class SHJREOptionModule : IEditor
	{
		private readonly ILogger _logger = LogManager.GetCurrentClassLogger();

		private ModSHJREOption _optionSHJRE;
		private GetWizardViewModel setViewModel = null;

		/// <summary>
		/// Option module for SHJRE
		/// </summary>
		public SHJREOptionModule()
		{
			InitializeComponent();
			// ComboItems is created once, here, and handed to the combo on every bind, so
			// refreshes done through Execute reach the combo while an option is bound.
			this.ComboItems = new ObservableCollection<KeyValuePair<int, string>>();

			LocalizeComponent();

			// Fills the derived-value labels from the spin editors' starting values, so they are
			// not blank before the first edit.
			this.UpdateSpinEditValue(spnConfigurationRepeatTime);
			this.UpdateSpinEditValue(spnConfigurationListenTime);
			this.UpdateSpinEditValue(spnDiagnosticRepeatTime);
			this.UpdateSpinEditValue(spnOrphanRepeatTime);

			// In debug mode the timing, fast-analogue and transmission-power controls are shown,
			// and the early return skips the collapsing below; otherwise they stay hidden.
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
				ucTxRadioPower.Visibility = System.Windows.Visibility.Visible;
				lblTxRadioPower.Visibility = System.Windows.Visibility.Visible;
				return;
			}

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
			ucTxRadioPower.Visibility = System.Windows.Visibility.Collapsed;
			lblTxRadioPower.Visibility = System.Windows.Visibility.Collapsed;
		}

		/// <summary>
		/// Sets localized captions for the labels, radio button, tooltip and expander header;
		/// values shown by the derived labels are set elsewhere by UpdateSpinEditValue.
		/// </summary>
		private void LocalizeComponent()
		{
			this.lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();

			this.rbDisableAnalogueVariables.Content = UILabels.None.Localize();
			this.rbDisableAnalogueVariables.ToolTip = UILabels.None.Localize();

			this.lbNumberOfVariables.Content = UILabels.NumberOfVariables.Localize();

			this.lbTriggerWindowKwh.Content = UILabels.TriggerWindowKwh.Localize();
			this.lbTriggerWindowW.Content = UILabels.TriggerWindowW.Localize();
			this.lbTriggerWindowV.Content = UILabels.TriggerWindowV.Localize();
			this.lbTriggerWindowA.Content = UILabels.TriggerWindowA.Localize();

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
			this.lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();
		}

		/// <summary>
		/// Element to edit
		/// </summary>
		public IEditable BoundElement => _optionSHJRE;

		/// <summary>
		/// Unbinds editable element
		/// </summary>
		public void Unbind()
		{
			// setViewModel is set only by a GetWizardViewModel action, so without one the
			// write-back below is skipped.
			if (this.setViewModel != null)
			{
				// A null selection leaves the wizard's existing WirelessParentId unchanged rather
				// than clearing it.
				if (cbRoutingModule.SelectedValue != null)
				{
					setViewModel.CurrentViewModel.WirelessParentId = (int?)cbRoutingModule.SelectedValue;
				}
				// The selected parent id is copied before Reset, and the reference is then dropped
				// so a later Unbind does not write again.
				this.setViewModel.Reset();
				this.setViewModel = null;
			}
			_optionSHJRE = null;
			DataContext = null;
			// Detaches the combo from ComboItems; BindOption attaches it again.
			this.cbRoutingModule.ItemsSource = null;
			BindingOperations.ClearAllBindings(this);
		}			

		/// <summary>
		/// Binds an editable element to the module
		/// </summary>
		/// <param name="objToEdit">Editable element to bind</param>
		public void Bind(IEditable objToEdit)
		{
			// An element of any other type leaves the current binding in place and only logs a
			// warning.
			var opt = objToEdit as ModSHJREOption;
			if (opt != null)
			{
				BindOption(opt);
				return;
			}

			_logger.Warn("ModSHJREOption: richiesto bind di elemento non di tipo opzione.");
		}

		/// <summary>
		/// Bind option SHJRE
		/// </summary>
		/// <param name="optEmSensor"></param>
		public void BindOption(ModSHJREOption optEmSensor)
		{
			_optionSHJRE = optEmSensor;
			DataContext = optEmSensor;
			cbRoutingModule.ItemsSource = this.ComboItems;
		}

		/// <summary>
		/// Notifies status changed event
		/// </summary>
		public event EventHandler<StateChangedEventArgs> StateChanged;

		/// <summary>
		/// Indicates editor UI requirements
		/// </summary>
		public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

		private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

		#region  IEditor Members

		/// <summary>
		/// Executes an action on module
		/// </summary>
		/// <param name="action">Action to execute</param>
		public void Execute(IEditorAction action)
		{
			if (action is UserChangeAttachedNetwork)
			{
				var changedAction = action as UserChangeAttachedNetwork;
				// Passes the chosen network, the shared ComboItems collection and the current
				// module id to WirelessUtils to rebuild the routing choices.
				WirelessUtils.RefreshRouteComboBox(changedAction.SelectedNetwork, this.ComboItems, changedAction.CurrentModuleId);
				return;
			}

			if (action is GetWizardViewModel)
			{
				// The stored view model is used again in Unbind to receive the user's final
				// routing choice.
				this.setViewModel = action as GetWizardViewModel;
				// The combo is preselected only when the wizard already has a parent id; action
				// types other than these two are ignored.
				if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
				{
					this.cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
				}
			}
		}

		#endregion

		/// <summary>
		/// Update spinedit value
		/// </summary>
		private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
		{
			// A sender that is not a SpinEdit is ignored.
			var spin = sender as SpinEdit;
			if (spin != null)
			{
				UpdateSpinEditValue(spin);
			}
		}

		/// <summary>
		/// Finds the editor by its Name and writes a derived value to that editor's label. The
		/// value is truncated to an int first, so 3.7 counts as 3. Editors matching none of the
		/// four names, such as the fast-analogue one, change nothing.
		/// </summary>
		private void UpdateSpinEditValue(SpinEdit senderSpin)
		{
			var tmpValue = Convert.ToDouble(senderSpin.Value);

			if (senderSpin.Name.Equals(spnConfigurationRepeatTime.Name))
			{
				// Steps of 2.5 s plus 2.5 s, so 3 gives 3 * 2.5 + 2.5 = "10 (s)" and 0 gives "2.5
				// (s)".
				lblOptConfigurationRepeatTime.Content = ((int)tmpValue * 2.5 + 2.5).ToString() + " (s)";
				return;
			}

			if (senderSpin.Name.Equals(spnConfigurationListenTime.Name))
			{
				// Adds a 50 ms offset, so 10 gives "60 (msec)".
				lblOptConfigurationListenTime.Content = ((int)tmpValue + 50).ToString() + " (msec)";
				return;
			}

			if (senderSpin.Name.Equals(spnDiagnosticRepeatTime.Name))
			{
				// Steps of 8 s counted from one, so 0 gives "8 (s)" and 2 gives "24 (s)".
				lblOptDiagnosticRepeatTime.Content = (((int)tmpValue + 1) * 8).ToString() + " (s)";
				return;
			}

			if (senderSpin.Name.Equals(spnOrphanRepeatTime.Name))
			{
				// Uses the same formula as the diagnostic time, so 5 gives (5 + 1) * 8 = "48 (s)".
				lblOptOrphanRepeatTime.Content = (((int)tmpValue + 1) * 8).ToString() + " (s)";
				return;
			}
		}
	}
}
