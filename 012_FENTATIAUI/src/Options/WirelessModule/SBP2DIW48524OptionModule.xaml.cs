/*
 * Provides a WPF editor for one wireless module option. Bind accepts an IEditable, and when it is
 * that option type it becomes the DataContext. The routing combo gets the reused ComboItems
 * collection, and the display-type combo gets a dictionary of localized labels. Execute handles
 * two editor actions: a network change refreshes ComboItems through WirelessUtils, and a wizard
 * view-model action restores a stored parent module into the routing combo. Unbind writes the
 * routing selection back to that view model before resetting it and clearing all bindings. Timing
 * spin editors show a derived time label, recomputed on bind and on each edit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;

namespace FENTATIA.UI.Options.WirelessModule
{
	/// <summary>
	///     Interaction logic for SBP2DIW48524OptionModule.xaml
	/// </summary>
	public partial class SBP2DIW48524OptionModule : UserControl, Model.Interfaces.IEditor
	{
		private FENTATIA.Model.Options.WirelessModule.ModSBP2DIW48524Option _currentOption;

		/// <summary>
		/// Set only by Execute when a GetWizardViewModel action arrives; Unbind uses it to save the
		/// routing choice and then drops it, so it lives for one bind session.
		/// </summary>
		private GetWizardViewModel setViewModel;
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		public SBP2DIW48524OptionModule()
		{
			InitializeComponent();
			// Created once and reused across binds, because Bind hands this same instance to the
			// routing combo and WirelessUtils refreshes it in place.
			this.ComboItems = new ObservableCollection<KeyValuePair<int, string>>();

			LocalizeComponent();
			PopulateComboBox();

			// The timing rows and transmit power controls are shown only in debug mode; in all
			// other cases they are collapsed, though they stay bound.
			if (Installation.GetInstance().IsDebugMode)
			{
				lblConfigurationRepeatTime.Visibility = Visibility.Visible;
				stkConfigurationRepeatTime.Visibility = Visibility.Visible;
				lblConfigurationListenTime.Visibility = Visibility.Visible;
				stkConfigurationListenTime.Visibility = Visibility.Visible;
				lblDiagnosticRepeatTime.Visibility = Visibility.Visible;
				stkDiagnosticRepeatTime.Visibility = Visibility.Visible;
				lblOrphanRepeatTime.Visibility = Visibility.Visible;
				stkOrphanRepeatTime.Visibility = Visibility.Visible;
				ucTxRadioPower.Visibility = Visibility.Visible;
				lblTxRadioPower.Visibility = Visibility.Visible;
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
				ucTxRadioPower.Visibility = Visibility.Collapsed;
				lblTxRadioPower.Visibility = Visibility.Collapsed;
			}
		}

		private void PopulateComboBox()
		{
			// Rebuilt as a new dictionary on each call, and Add throws on a repeated key, so every
			// display type appears exactly once. The combo receives key/value pairs mapping the
			// enum to its localized label.
			DisplayTypes=new Dictionary<ModSBP2DIW48524Option.DisplayType, string>();

			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.CP2, UILabels.CP2.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDISA, UILabels.SBPDISA.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDISAT, UILabels.SBPDISAT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDISALH, UILabels.SBPDISALH.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDISALHT,UILabels.SBPDISALHT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDISARH, UILabels.SBPDISARH.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDISARHT, UILabels.SBPDISARHT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2, UILabels.SBPDIS2.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2T, UILabels.SBPDIS2T.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2AL, UILabels.SBPDIS2AL.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2ALT, UILabels.SBPDIS2ALT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2AR, UILabels.SBPDIS2AR.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2ARH, UILabels.SBPDIS2ARH.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS2ART, UILabels.SBPDIS2ART.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS3, UILabels.SBPDIS3.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS3T, UILabels.SBPDIS3T.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS3AL, UILabels.SBPDIS3AL.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS3ALT, UILabels.SBPDIS3ALT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS3AR, UILabels.SBPDIS3AR.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS3ART, UILabels.SBPDIS3ART.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS1ARH, UILabels.SBPDIS1ARH.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS1ARHT, UILabels.SBPDIS1ARHT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS1ALH, UILabels.SBPDIS1ALH.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS1ALHT, UILabels.SBPDIS1ALHT.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS4, UILabels.SBPDIS4.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS4T, UILabels.SBPDIS4T.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS9, UILabels.SBPDIS9.Localize());
			DisplayTypes.Add(ModSBP2DIW48524Option.DisplayType.SBPDIS9T, UILabels.SBPDIS9T.Localize());
		}

		public Dictionary<ModSBP2DIW48524Option.DisplayType, string> DisplayTypes { get; set; }

		private void LocalizeComponent()
		{
			this.lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
			this.expHeader.Text = UILabels.AdvancedSettings.Localize();
			this.lblConfigurationRepeatTime.Content = UILabels.ConfigurationRepeatTimeSec.Localize();
			this.lblConfigurationListenTime.Content = UILabels.ConfigurationListenTimeMsec.Localize();
			this.lblDiagnosticRepeatTime.Content = UILabels.DiagnosticRepeatTimeSec.Localize();
			this.lblOrphanRepeatTime.Content = UILabels.OrphanRepeatTimeSec.Localize();
			this.lblDisplayTypes.Content = UILabels.DisplayType.Localize();
			this.lblTxRadioPower.Content = UILabels.TransmissionPower.Localize();
		}

		#region IEditor

		/// <summary>
		/// Returns the bound option, or null before any successful Bind and after Unbind.
		/// </summary>
		public IEditable BoundElement
		{
			get { return this._currentOption; }
		}

		public void Unbind()
		{
			if (setViewModel != null)
			{
				// SelectedValue is null when no routing module is picked; in that case the view
				// model keeps whatever parent id it already held.
				if (cbRoutingModule.SelectedValue != null)
				{
					setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
				}

				// The parent id must be copied before Reset, so the selection survives into the
				// view model.
				setViewModel.Reset();
				setViewModel = null;
			}

			this._currentOption = null;
			this.DataContext = null;
			this.cbRoutingModule.ItemsSource = null;
			BindingOperations.ClearAllBindings(this);
		}

		public void Bind(IEditable objToEdit)
		{
			// Any other editable type is logged and ignored, which leaves the previous binding in
			// place.
			var optionDimModule = objToEdit as FENTATIA.Model.Options.WirelessModule.ModSBP2DIW48524Option;
			if (optionDimModule != null)
			{
				this.BindOption(optionDimModule);
				return;
			}
			Logger.Warn("ModSBP2DIW48524Option: richiesto bind di elemento non di tipo opzione.");
		}

		public void BindOption(FENTATIA.Model.Options.WirelessModule.ModSBP2DIW48524Option optionDimModule)
		{
			_currentOption = optionDimModule;
			this.DataContext = optionDimModule;
			// Both combos get their sources only at bind time, because Unbind clears the routing
			// source.
			cbRoutingModule.ItemsSource = ComboItems;
			cmbDisplayTypes.ItemsSource = DisplayTypes;

			// Refreshes the derived labels for the newly bound option, since the change handler
			// only fires on later edits.
			UpdateSpinEditValue(spnConfigurationRepeatTime);
			UpdateSpinEditValue(spnConfigurationListenTime);
			UpdateSpinEditValue(spnDiagnosticRepeatTime);
			UpdateSpinEditValue(spnOrphanRepeatTime);
		}

		public event System.EventHandler<Model.Common.StateChangedEventArgs> StateChanged;

		public EditorUiRequirements UiRequirements
		{
			get { return EditorUiRequirements.None; }
		}

		private ObservableCollection<KeyValuePair<int, string>> ComboItems { get; set; }

		/// <summary>
		/// Actions that are neither type are silently ignored.
		/// </summary>
		public void Execute(Model.Interfaces.IEditorAction action)
		{
			var userChangeModule = action as UserChangeAttachedNetwork;
			if (userChangeModule != null)
			{
				var selectedDevice = userChangeModule.SelectedNetwork;
				WirelessUtils.RefreshRouteComboBox(selectedDevice, ComboItems, userChangeModule.CurrentModuleId);
			}
			else if (action is GetWizardViewModel)
			{
				setViewModel = action as GetWizardViewModel;
				// The parent module is restored only when the wizard already stored one, which
				// keeps Unbind's write-back and this read in step across sessions.
				if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
				{
					cbRoutingModule.SelectedValue = setViewModel.CurrentViewModel.WirelessParentId.Value;
				}
			}
		}

		#endregion IEditor

		private void UpdateSpinEditValue(SpinEdit senderSpin)
		{
			// Each branch truncates the value to int before the formula, so a value of 3.7 is
			// treated as 3.
			double senderValue = Convert.ToDouble(senderSpin.Value);
			// Dispatch uses the control's Name, so the XAML names must match these strings
			// exactly; a spin with any other name updates no label.
			if (senderSpin.Name.Equals("spnConfigurationRepeatTime"))
			{
				// Repeat time in 2.5 s steps offset by 2.5; for example, a value of 3 gives
				// 3*2.5+2.5 = 10, shown as "10 (s)".
				lblOptConfigurationRepeatTime.Content =
					((int) senderValue * 2.5 + 2.5).ToString() + " (s)";
			}
			else if (senderSpin.Name.Equals("spnConfigurationListenTime"))
			{
				// Listen time is the value plus 50 ms; for example, 20 gives "70 (msec)".
				lblOptConfigurationListenTime.Content = ((int) senderValue + 50).ToString() + " (msec)";
			}
			else if (senderSpin.Name.Equals("spnDiagnosticRepeatTime"))
			{
				// Diagnostic time is (value+1) multiplied by 8; for example, 2 gives 24, shown as
				// "24 (s)", and 0 gives "8 (s)".
				lblOptDiagnosticRepeatTime.Content = (((int)senderValue + 1) * 8).ToString() + " (s)";
			}
			else if (senderSpin.Name.Equals("spnOrphanRepeatTime"))
			{
				// Uses the same (value+1)*8 formula as the diagnostic row; for example, 4 gives
				// "40 (s)".
				lblOptOrphanRepeatTime.Content = (((int)senderValue + 1) * 8).ToString() + " (s)";
			}
		}

		private WirelessModuleConfigurationHelper WirelessHelper
		{
			get { return WirelessModuleConfigurationHelper.GetInstance(); }
		}

		/// <summary>
		/// Shared by the timing spin editors; it reads the control's current Value rather than the
		/// event arguments, and it ignores senders that are not SpinEdit.
		/// </summary>
		private void spin_EditValueChanging(object sender, EditValueChangedEventArgs e)
		{
			if (sender is SpinEdit)
			{
				this.UpdateSpinEditValue(sender as SpinEdit);
			}
		}
	}
}
