/*
 * View model for the Counter001 add-function wizard, holding an FnCounter001 as the current
 * function and listening to its raw function's property changes.
 */
namespace FENTATIA.UI.Wizards.AddFunction.Counter001
{
    #region Using Directives

    using FENTATIA.Model.Common;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.PredefinedFunctions;

    #endregion

    public class FnViewModel : FnViewModelBase<FnCounter001>
    {
        /// <summary>
        /// Wraps an existing function, so the wizard works on that function's data.
        /// </summary>
        public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
        {
            this.Modality = modality;

            this._currentFunction = new FnCounter001(function);
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
        {
            this.Modality = modality;

            this._currentFunction = new FnCounter001();
            // The location is assigned before subscribing, so any change notification from that
            // assignment doesn't reach OnFunctionPropertyChanged.
            this._currentFunction.RawFunction.CurrentLocation = location;
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
