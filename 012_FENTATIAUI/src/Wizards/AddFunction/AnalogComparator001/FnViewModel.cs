/*
 * Wraps an analog-comparator function model for the add-function wizard, either around an existing
 * function or as a new one placed at a given location. Both constructors store the wizard modality
 * and attach OnFunctionPropertyChanged to the raw function's PropertyChanged, so later changes to
 * the wrapped function reach this view model.
 */
#region Using Directives

using FENTATIA.Common;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

#endregion

namespace FENTATIA.UI.Wizards.AddFunction.AnalogComparator001
{
    public class FnViewModel : FnViewModelBase<FnAnalogComparator001>
    {
        #region Constructors ---

        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            this.Modality = modality;
            // The passed-in function is wrapped, and the handler is attached to the wrapper's
            // RawFunction rather than to the argument directly.
            this._currentFunction = new FnAnalogComparator001(function);
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            this.Modality = modality;
            this._currentFunction = new FnAnalogComparator001();
            // The location is assigned before the handler is attached, so this first assignment
            // never reaches OnFunctionPropertyChanged.
            this._currentFunction.RawFunction.CurrentLocation = location;
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }

        #endregion
    }
}
