using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.MathAnalogue001
{
    public class FnViewModel : FnViewModelBase<FnMathAnalogue001>
    {
        /// <summary>
        /// Create ViewModel of this function
        /// </summary>
        /// <param name="function">Original function. Can be null if new function.</param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Write)
        {
            Modality = modality;
            _currentFunction = new FnMathAnalogue001(function);
            // The view model listens to the raw function. Both constructors must subscribe so that
            // edit and create modes react to property changes alike.
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Create ViewModel of this function
        /// </summary>
        /// <param name="location">Location which new function should be under.</param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Write)
        {
            Modality = modality;
            // A null source gives a new function. Its location must be set before the pages use
            // it.
            _currentFunction = new FnMathAnalogue001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

    }
}
