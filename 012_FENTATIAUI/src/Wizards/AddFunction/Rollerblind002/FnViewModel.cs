/*
 * Builds the rollerblind wizard's view model around an FnRollerblind002. It either wraps a
 * function passed in, or starts one from null and places it on a given location. Both constructors
 * set the modality, then the current function, and then hook the raw function's PropertyChanged to
 * OnFunctionPropertyChanged.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    public class FnViewModel : FnViewModelBase<FnRollerblind002>
    {
        /// <summary>
        /// Contructor with a generic function
        /// </summary>
        /// <param name="function">Generic function</param>
        /// <param name="modality">Modality</param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.InUse)
            : base()
        {
            this.Modality = modality;
            this._currentFunction = new FnRollerblind002(function);
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Constructor for function on location
        /// </summary>
        /// <param name="location"></param>
        /// <param name="modality"></param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.InUse)
            : base()
        {
            this.Modality = modality;
            this._currentFunction = new FnRollerblind002(null);
            // The location is assigned before the change handler is hooked, so this assignment
            // does not reach OnFunctionPropertyChanged.
            this._currentFunction.RawFunction.CurrentLocation = location;
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
