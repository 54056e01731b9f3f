/*
 * Wizard step that edits two function-item signals, a temperature signal and a Temdis signal, each
 * in its own tab with its own signal panel. The signal constructor chains to the header
 * constructor, so InitializeComponent has run before the items are added and the tab headers set.
 * OnBeforeShow binds the header to the wizard view model, hands each item to its panel and
 * collects provider ids from the current function's shared Temdis items. OnBeforeHide detaches
 * them again, and OnBeforeAdvancedHide resets whichever items were given.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;

using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
	/// <summary>
	/// Interaction logic for ExternalTemperature.xaml
	/// </summary>
	public partial class ExternalTemperature
	{
        #region Fields
        private FunctionItemSignal FISignalTemperature { get; set; }
        private FunctionItemSignal FITemdis { get; set; }
        #endregion

        /// <summary>
        /// The header argument serves both as the step name, set in the chained constructor, and as
        /// the temperature tab header; header2 only names the Temdis tab. With both null the step
        /// is named "Analogue" and the tabs "Temperature" and "Temdis".
        /// </summary>
        public ExternalTemperature(FunctionItemSignal fiSignal, FunctionItemSignal fiTemdis, BaseKey header = null, BaseKey header2 = null, bool isCollapsable = true)
			: this(header, isCollapsable)
		{
			FITemdis = fiTemdis;
			AddFunctionItem(FITemdis);
			FISignalTemperature = fiSignal;
			AddFunctionItem(FISignalTemperature);
			tabTemperatureSignal.Header = header ?? new BaseStringKey("Temperature");
			tabTemdisSignal.Header = header2 ?? new BaseStringKey("Temdis");
		}
        /// <summary>
        /// Used on its own, this leaves both items null, which is why OnBeforeAdvancedHide checks
        /// for null.
        /// </summary>
        public ExternalTemperature(BaseKey header = null, bool isCollapsable = true)
		{
			InitializeComponent();
			UIStepName = header ?? new BaseStringKey("Analogue");
			IsCollapsable = isCollapsable;
		}

        /// <summary>
        /// Gets the view model of the wizard layer.
        /// </summary>
        private FnViewModel WizardViewModel { get { return (FnViewModel)IWizardViewModel; } }

        /// <summary>
        /// Method invoked before showing step 1.
        /// </summary>
        protected override void OnBeforeShow()
        {            
			uwpHeader.DataContext = IWizardViewModel;
			tabOnOffSignals.SelectedIndex = 0;
			uwpSignalsTemdis.CurrentFunctionItem = FITemdis;
			uwpSignalsTemperature.CurrentFunctionItem = FISignalTemperature;

            // Only check the consumed signals whose provider differs from the current Temdis item
            uwpSignalsTemdis.IdToCheck = new List<int>();
			uwpSignalsTemdis.IdToCheck.Clear();
			// Each of the three checks adds at most one id: the provider of the first consumed
			// signal of a shared item, and only if that item consumes a signal and its name
			// differs from FITemdis. If only SharedTemdisInterface consumes signals, under another
			// name, the list holds one id.
			if (WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0 &&
				WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.Name != FITemdis.Name)
			{
                uwpSignalsTemdis.IdToCheck.Add(WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
            }
            if (WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0 &&
				WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.Name != FITemdis.Name)
			{
                uwpSignalsTemdis.IdToCheck.Add(WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
            }
            if (WizardViewModel.CurrentFunction.SharedTemdisInterface.ConsumedSignalsCount() > 0 &&
				WizardViewModel.CurrentFunction.SharedTemdisInterface.Name != FITemdis.Name)
			{
                uwpSignalsTemdis.IdToCheck.Add(WizardViewModel.CurrentFunction.SharedTemdisInterface.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
            }

            // When no shared item qualifies, the panel gets null instead of an empty list.
            if (uwpSignalsTemdis.IdToCheck.Count == 0)
                uwpSignalsTemdis.IdToCheck = null;

			tabOnOffSignals.SelectedIndex = 0;
		}
        /// <summary>
        /// Method invoked before hiding step 1.
        /// </summary>
        protected override void OnBeforeHide()
        {
			// Detaches the header and both panels while the step is hidden; OnBeforeShow attaches
			// them again.
			uwpHeader.DataContext = null;
			uwpSignalsTemdis.CurrentFunctionItem = null;
			uwpSignalsTemperature.CurrentFunctionItem = null;
        }
		/// <summary>
		/// Method invoked before running the wizard invoked by advanced editor.
		/// </summary>
		public override void OnBeforeAdvancedHide()
		{
			if(FITemdis != null)
				FITemdis.Reset();
			if(FISignalTemperature != null)
				FISignalTemperature.Reset();
		}
	}
}
