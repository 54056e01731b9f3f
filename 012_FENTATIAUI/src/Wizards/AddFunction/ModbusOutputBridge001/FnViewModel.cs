/*
 * Builds the wizard view model for a Modbus output bridge function. It either wraps an existing
 * function for editing or creates a new one at a given location, and in both cases it watches the
 * wrapped function for property changes.
 */
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.ModbusOutputBridge001
{
    public class FnViewModel : FnViewModelBase<FnModbusOutputBridge001>
    {
        /// <summary>
        /// Wraps the given function so the wizard edits it in place. The modality defaults to
        /// interactive.
        /// </summary>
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
            // The location is set before the change handler is attached, so this assignment makes
            // no call to OnFunctionPropertyChanged.
            this._currentFunction.RawFunction.CurrentLocation = location;

            //Additionnal subcribe to Monitor function's modifications
            this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
        }
    }
}
