using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010
{
    /// <summary>
    /// <para>
    /// Base functions ViewModel with function implementation <see cref="FnTemperatureRegulation010"/>
    /// </para>
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnTemperatureRegulation010>
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Base functions ViewModel based upon specified function implementation
        /// </para>
        /// </summary>
        /// <param name="function">a parent function</param>
        /// <param name="modality">a wizard modality</param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
        {
            this.Modality = modality;
            // The view model is subscribed to the raw function's property changes so that it
            // follows edits to the model.
            this._currentFunction = new FnTemperatureRegulation010(function);
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// <para>
        /// Base functions ViewModel based upon specified location
        /// </para>
        /// </summary>
        /// <param name="location">a location reference</param>
        /// <param name="modality">a wizard modality</param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
        {
            this.Modality = modality;
            // A new function is created with no parent and placed at the given location before the
            // view model subscribes to its changes.
            this._currentFunction = new FnTemperatureRegulation010(null);
            this._currentFunction.RawFunction.CurrentLocation = location;
            this._currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        #endregion
    }
}
