/*
 * Wraps either an existing function or a new empty one in an FnRollerblind001 for the rollerblind
 * wizard. Property changes of the underlying raw function are forwarded to the base view model's
 * OnFunctionPropertyChanged handler.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind001
{
    /// <summary>
    /// Used for function edit
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnRollerblind001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnRollerblind001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            // A null argument gives a new function. Its location is assigned before the handler is
            // attached, so that assignment is not forwarded.
            _currentFunction = new FnRollerblind001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
