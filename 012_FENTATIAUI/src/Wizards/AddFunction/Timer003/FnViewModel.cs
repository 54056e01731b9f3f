/*
 * Wizard view model for the Timer003 function, wrapping an FnTimer003 and listening to its raw
 * function's property changes through OnFunctionPropertyChanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Timer003
{
    public class FnViewModel : FnViewModelBase<FnTimer003>
    {
        #region Constructors, Desctructors and Factoriers

        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;

            _currentFunction = new FnTimer003(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;

            // Builds a new FnTimer003 from null and places it at the given location before
            // subscribing.
            _currentFunction = new FnTimer003(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        #endregion Constructors, Desctructors and Factoriers
    }
}
