using System.Timers;
using DevExpress.Mvvm;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Options;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using DevExpress.Xpf.Editors;



namespace FENTATIA.UI.Wizards.AddFunction.ModbusTcpOutputBridge001
{
    /// <summary>
    /// FormatForUI object for this function
    /// Should be as similar as possible to FnModbusTcpOutputBridge001 function object
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnModbusTcpOutputBridge001>
    {
        /// <summary>
        /// Constructor for this UI object
        /// </summary>
        /// <param name="function"></param>
        /// <param name="modality"></param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Local)
        {
            // Modality is set before the function object is created.
            Modality = modality;

            // Wraps the given function. The view model then follows the raw function's
            // PropertyChanged and sends each change to OnFunctionPropertyChanged.
            _currentFunction = new FnModbusTcpOutputBridge001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Constructor for this UI object in property grid only
        /// </summary>
        /// <param name="location"></param>
        /// <param name="modality"></param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Local)
        {
            // Used by the property grid only. No existing function is passed in.
            Modality = modality;

            // The function is built from null and placed at the given location. This gives the
            // grid a function that has not yet been added to edit, with change notifications still
            // wired up.
            _currentFunction = new FnModbusTcpOutputBridge001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
