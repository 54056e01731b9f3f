/*
 * Wraps either an existing function or a new empty one in an FnMail001 for the mail wizard.
 * Property changes of the underlying raw function are forwarded to the shared
 * OnFunctionPropertyChanged handler of the base view model.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Wizards.AddFunction.Mail001
{
    /// <summary>
    /// Used for function edit
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnMail001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnMail001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            // A null argument gives a new function. Its location is set before the handler is
            // attached, so that assignment never reaches OnFunctionPropertyChanged.
            _currentFunction = new FnMail001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
