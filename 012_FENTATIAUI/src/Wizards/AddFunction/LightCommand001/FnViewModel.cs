/*
 * View model for the LightCommand001 add-function wizard. It wraps an existing function, or a new
 * one placed at a location, and forwards the raw function's PropertyChanged events to
 * OnFunctionPropertyChanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.LightCommand001
{
    public class FnViewModel: FnViewModelBase<FnGroupLightCommand001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnGroupLightCommand001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
           
            _currentFunction = new FnGroupLightCommand001(null);
            _currentFunction.RawFunction.CurrentLocation = location;

            // Subscribing after the location is set means a change notification raised by that
            // assignment never reaches the handler.
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
