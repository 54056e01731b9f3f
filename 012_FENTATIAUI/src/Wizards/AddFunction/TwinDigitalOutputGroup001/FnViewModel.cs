/*
 * Wraps a FnTwinDigitalOutputGroup001 as the wizard's current function, built either from an
 * existing IFunction or with no source function and a given location. In both cases
 * OnFunctionPropertyChanged is subscribed to the raw function's PropertyChanged, and Modality
 * defaults to Add.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutputGroup001
{
    public class FnViewModel : FnViewModelBase<FnTwinDigitalOutputGroup001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Add)
        {
            this.Modality = modality;
            this._currentFunction = new FnTwinDigitalOutputGroup001(function);
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            this.Modality = modality;
            // Built with no source function, so the location is set on its RawFunction before the
            // handler is attached.
            this._currentFunction = new FnTwinDigitalOutputGroup001(null);
            this._currentFunction.RawFunction.CurrentLocation = location;
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }
    }
}
