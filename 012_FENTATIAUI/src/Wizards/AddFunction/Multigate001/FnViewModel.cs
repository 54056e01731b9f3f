using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Multigate001
{
    /// <summary>
    /// Wizard model of the logic-gate function: WizardHelper builds it from an existing function to edit
    /// it, or from a location to add a new one there.
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnMultigate001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnMultigate001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnMultigate001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
