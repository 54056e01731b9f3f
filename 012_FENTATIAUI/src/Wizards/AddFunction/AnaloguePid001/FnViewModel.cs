/*
 * Holds the shared FnAnaloguePid001 state for every step of the analogue PID wizard. It either
 * wraps an existing function or starts a new one at a location, and always subscribes to the raw
 * function's PropertyChanged.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.AnaloguePid001
{
    public class FnViewModel : FnViewModelBase<FnAnaloguePid001>
    {
        #region ctor
        /// <summary>
        /// Edits an existing function; Modality defaults to Run.
        /// </summary>
        public FnViewModel(IFunction function, Model.Common.Modalities modality = Model.Common.Modalities.Run)
        {
            this.Modality = modality;            
            _currentFunction = new FnAnaloguePid001(function);             
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        /// <summary>
        /// Creates a new function from null, then sets its location before any step runs.
        /// </summary>
        public FnViewModel(ILocation location, Model.Common.Modalities modality = Model.Common.Modalities.Run)
        {
            this.Modality = modality;
            _currentFunction = new FnAnaloguePid001(null);
            this._currentFunction.RawFunction.CurrentLocation = location;
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        #endregion

    }
}
