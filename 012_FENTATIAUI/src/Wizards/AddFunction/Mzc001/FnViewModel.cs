using System.Timers;
using DevExpress.Mvvm;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Core.Wizards;


namespace FENTATIA.UI.Wizards.AddFunction.Mzc001
{
    /// <summary>
    /// FormatForUI object for this function
    /// Should be as similar as possible to FnMzc001 function object
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnMzc001>
    {
        /// <summary>
        /// Constructor for this UI object
        /// </summary>
        /// <param name="function"></param>
        /// <param name="modality"></param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Local)
        {
            // Modality is set before the function object is built.
            Modality = modality;

            // Wraps the given function and subscribes to its raw function's PropertyChanged. The
            // subscription is not removed here, so it lasts as long as the raw function keeps this
            // view model referenced.
            _currentFunction = new FnMzc001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Constructor for this UI object in property grid only
        /// </summary>
        /// <param name="location"></param>
        /// <param name="modality"></param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Local)
        {
            Modality = modality;

            // Builds the function from null and attaches it to the given location. This lets the
            // property grid edit a function that does not exist yet.
            _currentFunction = new FnMzc001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            // Subscribes so that changes in the raw function reach OnFunctionPropertyChanged.
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
