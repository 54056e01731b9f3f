/*
 * View model for the twin digital output wizard that wraps the function in FnTwinDigitalOutput001
 * and subscribes to its raw function's PropertyChanged. One constructor wraps an existing
 * function; the other wraps null and places the result at a given location.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutput001
{
    public class FnViewModel : FnViewModelBase<FnTwinDigitalOutput001>

    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
        {
            Modality = modality;
            _currentFunction = new FnTwinDigitalOutput001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
        {
            Modality = modality;
            // The wrapper is created from null, and its RawFunction then receives the location
            // before the handler is attached.
            _currentFunction = new FnTwinDigitalOutput001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
