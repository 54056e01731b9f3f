/*
 * Holds the Light002 wizard's view model and the page that edits a luxmeter signal item. The view
 * model wraps an FnLight002, built either from an existing function or empty with a given
 * location, and listens to property changes on its RawFunction. OnBeforeShow points the page's
 * controls at the item and its two night events, and OnBeforeHide clears those contexts. OnDispose
 * also strips the bindings and drops the item. While the range spinners change, their state labels
 * are refreshed through the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Core;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.Wizards.AddFunction.Light002
{
	public class FnViewModel : FnViewModelBase<FnLight002>
	{
		public FnViewModel(IFunction function, FENTATIA.Model.Common.Modalities modality = default(FENTATIA.Model.Common.Modalities))
		{
			Modality = modality;
			_currentFunction = new FnLight002(function);
			_currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}
		public FnViewModel(ILocation location, FENTATIA.Model.Common.Modalities modality = default(FENTATIA.Model.Common.Modalities))
		{
			Modality = modality;
			// Passing null builds a fresh FnLight002; the location is set before the handler is
			// attached, so that assignment never reaches OnFunctionPropertyChanged.
			_currentFunction = new FnLight002(null);
			_currentFunction.RawFunction.CurrentLocation = location;
			_currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}
	}
	/// <summary>
	/// Interaction logic for Step_LuxmeterSettings.xaml
	/// </summary>
	public partial class Step_LuxmeterSettings : WizardStepPage
	{
		public Step_LuxmeterSettings(FunctionItemSignalLuxmeter fiLux, BaseKey header = null)
		{
			InitializeComponent();
			UIStepName = header ?? new BaseStringKey("Luxsensor settings");
			FILuxValued = fiLux;
			this.AddFunctionItem(FILuxValued);
			IsCollapsable = true;
		}

		FunctionItemSignalLuxmeter FILuxValued { get; set; }

		/// <summary>
		/// A direct cast: a null IWizardViewModel gives null, which the range handlers check, but a
		/// view model of another type throws InvalidCastException.
		/// </summary>
		private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
		

		protected override void OnBeforeShow()
		{
			spinOnDelay.DataContext = ynIsSwitchOnSignalsEnabled.DataContext =
				lblHysteresys.DataContext = spinHysteresys.DataContext =
				lblLuxLevel.DataContext = spinLuxLevel.DataContext = 
				lblOnDelay.DataContext = FILuxValued;
			// The range controls bind to the night-begin and night-end events, not to the item
			// itself, so their bindings resolve against those objects.
			lblRangeOne.DataContext = spnRangeOne.DataContext = FILuxValued.EventOnNightBegin;
			lblRangeTwo.DataContext = spnRangeTwo.DataContext = FILuxValued.EventOnNightEnd;

			uwpHeader.DataContext = IWizardViewModel;
		}
		public override void OnBeforeAdvancedHide()
		{
			// An advanced hide resets the item, unlike a plain hide, which only unbinds.
			FILuxValued.Reset();
		}

		protected override void OnBeforeHide()
		{
			UnBindAll();
		}

		/// <summary>
		/// Runs before the new value is committed, so the label follows the spinner as it moves. A
		/// value whose text does not parse as a double returns early and leaves the label as it
		/// was; the parsed result itself is unused, and the value is converted again below.
		/// </summary>
		private void rangeOne_EditValueChanging(object sender, EditValueChangingEventArgs e)
		{
			if (!(sender is SpinEdit)) return;
			double rangeValue = -1;
			if (!double.TryParse(Convert.ToString(e.NewValue), out rangeValue)) return;

			if (WizardViewModel != null)
			{
				lblRangeOneState.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
			}
		}

		private void rangeTwo_EditValueChanging(object sender, EditValueChangingEventArgs e)
		{
			if (!(sender is SpinEdit)) return;
			double rangeValue = -1;
			if (!double.TryParse(Convert.ToString(e.NewValue), out rangeValue)) return;

			if (WizardViewModel != null)
			{
				lblRangeTwoState.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
			}
		}
		/// <summary>
		/// The base cleanup runs first, then the header and every control are unbound, and only
		/// then is the item reference dropped.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			uwpHeader.DataContext = null;
			UnBindAll(true);
			FILuxValued = null;
		}
		/// <summary>
		/// On hide, only the DataContexts are nulled, so the bindings stay in place and reattach on
		/// the next OnBeforeShow. On dispose, the bindings are cleared too, including uwpHeader's,
		/// whose DataContext this method never touches.
		/// </summary>
		private void UnBindAll(bool isDispose = false)
		{
			spinOnDelay.DataContext = lblRangeOne.DataContext = lblRangeTwo.DataContext = spnRangeOne.DataContext = spnRangeTwo.DataContext = 
				lblHysteresys.DataContext = spinHysteresys.DataContext =
				lblLuxLevel.DataContext = spinLuxLevel.DataContext =
				lblOnDelay.DataContext = ynIsSwitchOnSignalsEnabled.DataContext = null;
			if (isDispose)
			{
				BindingOperations.ClearAllBindings(uwpHeader);
				BindingOperations.ClearAllBindings(spinOnDelay);
				BindingOperations.ClearAllBindings(lblRangeOne);
				BindingOperations.ClearAllBindings(lblRangeTwo);
				BindingOperations.ClearAllBindings(spnRangeOne);
				BindingOperations.ClearAllBindings(spnRangeTwo);
				BindingOperations.ClearAllBindings(lblHysteresys);
				BindingOperations.ClearAllBindings(spinHysteresys);
				BindingOperations.ClearAllBindings(lblLuxLevel);
				BindingOperations.ClearAllBindings(spinLuxLevel);
				BindingOperations.ClearAllBindings(lblOnDelay);
				BindingOperations.ClearAllBindings(ynIsSwitchOnSignalsEnabled);
			}
		}
	}
}
