using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Timer001
{
    public class FnViewModel : FnViewModelBase<FnTimer001>
    {

        /// <summary>
        /// Ctor utilizzato per la modifica di una funzione già presente nel sistema
        /// </summary>
        /// <param name="function"></param>
        /// <param name="modality"></param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            // Wraps an existing function for editing; its property changes are forwarded from here
            // on.
            _currentFunction = new FnTimer001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Ctor usato per l'aggiunta di una funzione ad una posizione specifica
        /// </summary>
        /// <param name="location"></param>
        /// <param name="modality"></param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            // Passing null builds a new timer function. The location is assigned before
            // subscribing, so that assignment does not reach OnFunctionPropertyChanged.
            _currentFunction = new FnTimer001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
