/*
 * Creates the wizard view model for the Modbus TCP output bridge. It wraps either an existing
 * function or a new one placed at the given location, and subscribes to the wrapped function's
 * property changes so the wizard reacts to edits.
 */
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.ModbusTcpOutputBridge001
{
    public class FnViewModel : FnViewModelBase<FnModbusOutputBridge001>
    {
        public FnViewModel(IFunction function, Modalities modality = Modalities.Interactive)
        {
            this.Modality = modality;
            this._currentFunction = new FnModbusOutputBridge001(function);

            //Additionnal subcribe to Monitor function's modifications
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }
        
        public FnViewModel(ILocation location, Modalities modality = Modalities.Interactive)
        {
            this.Modality = modality;
            this._currentFunction = new FnModbusOutputBridge001();
            // The location is assigned before subscribing, so this assignment triggers no handler
            // call.
            this._currentFunction.RawFunction.CurrentLocation = location;

            //Additionnal subcribe to Monitor function's modifications
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }
    }
}
