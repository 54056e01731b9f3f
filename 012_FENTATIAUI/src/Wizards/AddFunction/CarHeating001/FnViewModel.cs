/*
 * Creates the car heating wizard view model from an existing function or from a location. Both
 * paths create the FnCarHeating001 wrapper and forward raw function property changes to the base
 * handler.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;



namespace FENTATIA.UI.Wizards.AddFunction.CarHeating001
{
	public class FnViewModel : FnViewModelBase<FnCarHeating001>
	{
		public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnCarHeating001(function);
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			// The wrapper is built with null, and the next line assumes RawFunction is still
			// available to receive the location.
			_currentFunction = new FnCarHeating001(null);
			CurrentFunction.RawFunction.CurrentLocation = location;
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}
	}
}
