/*
 * Builds the wizard view model for an analogue output function, either around an existing function
 * or around a new wrapper placed at a given location. Both constructors set the modality, create
 * the wrapper and attach the base class handler to the raw function's property changes.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Options;



namespace FENTATIA.UI.Wizards.AddFunction.AnalogueOutput001
{
	public class FnViewModel : FnViewModelBase<FnAnalogueOutput001>
	{
		public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnAnalogueOutput001(function);
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnAnalogueOutput001(null);
			// The location is assigned before the handler is attached, so any change notice raised
			// by this assignment does not reach OnFunctionPropertyChanged.
			CurrentFunction.RawFunction.CurrentLocation = location;
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}
	}
}
