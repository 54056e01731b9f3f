/*
 * Wizard view model for the indicator function. It wraps an existing function, or a null-based
 * wrapper at a location, and hooks raw function changes to OnFunctionPropertyChanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Localization.Keys;



namespace FENTATIA.UI.Wizards.AddFunction.Indicator001
{
	public class FnViewModel : FnViewModelBase<FnIndicator001>
	{
		public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			// The passed function goes straight to the FnIndicator001 wrapper, and CurrentFunction
			// then exposes it.
			_currentFunction = new FnIndicator001(function);
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnIndicator001(null);
			CurrentFunction.RawFunction.CurrentLocation = location;
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}
	}
}
