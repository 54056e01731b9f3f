using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureSystemCool001
{
	/// <summary>
	/// Function View Model for Add function Wizard
	/// </summary>
	public class FnViewModel : FnViewModelBase<FnTemperatureSystemCool001>
	{
		#region Construction

        /// <summary>
        /// Each constructor builds the function itself instead of chaining, because the overload to
        /// chain to is picked at compile time.
        /// </summary>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Normal)
		{
			//Warning: for convenience
			//Don't CallBase it invokes a IFunction and then a Location constructor
			//Constructor chaining is resolved in compile time instead of runtime
			Modality = modality;

            // Wraps the given function. Its property changes are passed on through
            // OnFunctionPropertyChanged.
            _currentFunction = new FnTemperatureSystemCool001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		/// <summary>
		/// Starts from no existing function and places the new one at the given location.
		/// </summary>
		public FnViewModel(ILocation location, Modalities modality = Modalities.Normal)
		{
			Modality = modality;

            _currentFunction = new FnTemperatureSystemCool001(null);
			// The location is set before the handler is attached, so that assignment raises
			// nothing in this view model.
			_currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
		}

		#endregion
	}
}
