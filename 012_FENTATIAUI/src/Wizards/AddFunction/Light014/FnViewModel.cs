/*
 * View model for the Light014 add-function wizard. It wraps either a given function or a new one
 * in an FnLight014 and subscribes OnFunctionPropertyChanged to the PropertyChanged event of the
 * resulting raw function. The pages in this folder cast IWizardViewModel to this type to read
 * CurrentFunction and RawFunction.
 */
using System.Diagnostics.CodeAnalysis;
using NLog;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core;
using System.ComponentModel.DataAnnotations;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.Wizards.AddFunction.Light014
{
    public class FnViewModel : FnViewModelBase<FnLight014>
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public FnViewModel(IFunction function, Modalities modality = Modalities.Standard)
        {
            Modality = modality;

            _currentFunction = new FnLight014(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Used for a new function at a location. FnLight014 is built from null, and the location
        /// is set before the handler is attached, so that assignment never reaches
        /// OnFunctionPropertyChanged.
        /// </summary>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Standard)
        {
            Modality = modality;

            _currentFunction = new FnLight014(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

    }
}
