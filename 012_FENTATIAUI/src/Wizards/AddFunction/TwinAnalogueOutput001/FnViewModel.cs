/*
 * Wraps a function for the add-function wizard as FnTwinAnalogueOutput001, either around an
 * existing IFunction or around a new one placed at a location, and forwards the raw function's
 * PropertyChanged to OnFunctionPropertyChanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.TwinAnalogueOutput001
{
    public class FnViewModel : FnViewModelBase<FnTwinAnalogueOutput001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Off)
        {
            this.Modality = modality;
            _currentFunction = new FnTwinAnalogueOutput001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Off)
        {
            this.Modality = modality;
            // Passing null makes the wrapper start a new function, whose location is assigned
            // next, before the handler is attached.
            _currentFunction = new FnTwinAnalogueOutput001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
