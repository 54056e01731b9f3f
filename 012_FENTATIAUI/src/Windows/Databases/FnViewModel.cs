/*
 * View model for the database function, used when a function is added or edited. Each constructor
 * sets the modality, wraps a new FnDatabase001 and subscribes OnFunctionPropertyChanged to its raw
 * function's PropertyChanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Wizards.AddFunction;

namespace FENTATIA.UI.Windows.Databases
{
    public class FnViewModel: FnViewModelBase<FnDatabase001>
    {
        #region Constructors

        public FnViewModel(IFunction function, Modalities modality = Modalities.None)
        {
            Modality = modality;
            _currentFunction = new FnDatabase001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.None)
        {
            Modality = modality;
            // With no existing function, a fresh wrapper is built from null and then tied to the
            // given location.
            _currentFunction = new FnDatabase001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        
        #endregion
    }
}
