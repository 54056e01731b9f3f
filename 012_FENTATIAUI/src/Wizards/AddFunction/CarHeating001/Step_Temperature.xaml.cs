/*
 * Wizard page that edits the temperature item of the car heating function. The item is registered
 * with the page when the page is built, bound to the controls each time the page is shown, unbound
 * when it hides, and reset when the advanced hide runs.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Localization.Keys;


namespace FENTATIA.UI.Wizards.AddFunction.CarHeating001
{
	/// <summary>
	/// Interaktionslogik für Step_Temperature.xaml
	/// </summary>
	public partial class Step_Temperature : FENTATIA.UI.Core.Wizards.WizardStepPage
	{
		public Step_Temperature(FunctionItemSignalCarHeatingTemperature fiTemperature, BaseKey header = null)
		{
			InitializeComponent();
			// With no header given, the page falls back to the fixed key "Temperature settings".
			this.UIStepName = (header == null) ? new BaseStringKey("Temperature settings") : header;

			FITemperature = fiTemperature;
			AddFunctionItem(FITemperature);
			IsCollapsable = true;
		}

		FunctionItemSignalCarHeatingTemperature FITemperature { get; set; }

		private FnViewModel WizardViewModel
		{
			get { return (FnViewModel)IWizardViewModel; }
		}


		protected override void OnBeforeShow()
		{
			uwpHeader.DataContext = WizardViewModel;
			grdMain.DataContext = FITemperature;
			// The high temperature feeds setpoint 2 and the low temperature feeds setpoint 1, so
			// swapping these lines swaps the setpoints shown.
			spinSetpoint2.DataContext = lblSetpoint2.DataContext = FITemperature.TemperatureHigh;
			spinSetpoint1.DataContext = lblSetpoint1.DataContext = FITemperature.TemperatureLow;
		}


		protected override void OnBeforeHide()
		{
			// Clearing every DataContext on hide detaches the controls from the view model and the
			// item until the next show.
			grdMain.DataContext = spinSetpoint1.DataContext = lblSetpoint1.DataContext = spinSetpoint2.DataContext = lblSetpoint2.DataContext = uwpHeader.DataContext = null;
		}

		public override void OnBeforeAdvancedHide()
		{
			// Returns the temperature item to its reset state when the step is left through the
			// advanced hide.
			FITemperature.Reset();
		}
	}
}
