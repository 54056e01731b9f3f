/*
 * Wizard view model for the Dpo001 function. It wraps either a passed function or a new one at a
 * location, and routes raw function property changes into the base class handler.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core;



namespace FENTATIA.UI.Wizards.AddFunction.Dpo001
{
	public class FnViewModel : FnViewModelBase<FnDpo001>
	{
		public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnDpo001(function);
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
		{
			Modality = modality;
			_currentFunction = new FnDpo001(null);
			CurrentFunction.RawFunction.CurrentLocation = location;
			CurrentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

	}
}
