using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.SmokeAlarm001
{
    /// <summary>
    /// Wizard model of the smoke-alarm function: WizardHelper builds it from an existing function to edit
    /// it, or from a location to add a new one there.
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnSmokeAlarm001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnSmokeAlarm001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnSmokeAlarm001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
