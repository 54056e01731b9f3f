/*
 * View model for the rollerblind wizard, built either around an existing function or around a new
 * one placed at a given location. Both constructors hook the raw function's PropertyChanged to
 * OnFunctionPropertyChanged so the view model sees changes made to the function.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind010
{
    /// <summary>
    /// View Model for use in Function Wizard for Function Rollerblind.
    /// </summary>
    public class FnViewModel
        : FnViewModelBase<FnRollerblind010>
    {
        #region Constructors
        public FnViewModel(IFunction function, Modalities modality = Modalities.Web)
        {
            Modality = modality;
            _currentFunction = new FnRollerblind010(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        /// <summary>
        /// The new function is built from null and only then given its location, before the change
        /// handler is attached.
        /// </summary>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Web)
        {
            Modality = modality;
            _currentFunction = new FnRollerblind010(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        #endregion
    }
}
