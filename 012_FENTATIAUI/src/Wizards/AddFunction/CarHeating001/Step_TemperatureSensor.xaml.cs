using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Wizards.AddFunction.CarHeating001
{
	/// <summary>
	/// The car heating's outdoor temperature sensor step: links the sensor signals of the
	/// temperature item whose setpoints Step_Temperature, its child step, edits.
	/// </summary>
	public partial class Step_TemperatureSensor : FENTATIA.UI.Core.Wizards.WizardStepPage
	{
		public Step_TemperatureSensor(FunctionItemSignalCarHeatingTemperature fiTemperature, BaseKey header = null, bool isCollapsable = true)
		{
			InitializeComponent();
			this.UIStepName = header ?? new BaseStringKey("Temperature sensor");
			IsCollapsable = isCollapsable;

			FITemperature = fiTemperature;
			AddFunctionItem(FITemperature);
		}

		FunctionItemSignalCarHeatingTemperature FITemperature { get; set; }

		protected override void OnBeforeShow()
		{
			uwpHeader.DataContext = IWizardViewModel;
			uwpSignals.CurrentFunctionItem = FITemperature;
		}

		protected override void OnBeforeHide()
		{
			uwpHeader.DataContext = null;
			uwpSignals.CurrentFunctionItem = null;
		}

		public override void OnBeforeAdvancedHide()
		{
			FITemperature.Reset();
		}
	}
}
