/*
 * Wraps a window-control function for its wizard, either editing an existing function or creating
 * one at a location. Both constructors attach the base class's forwarder to the raw function, so
 * its property changes reach the wizard's bindings.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// The model of the window-control wizard: wraps the FnWindowControl001 being added or edited.
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnWindowControl001>
    {
        /// <summary>
        /// This constructor defaults to Edit mode, while the location constructor defaults to Add.
        /// </summary>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Edit)
        {
            Modality = modality;
            _currentFunction = new FnWindowControl001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        public FnViewModel(ILocation location, Modalities modality = Modalities.Add)
        {
            Modality = modality;
            _currentFunction = new FnWindowControl001(null);
            // The location is set before subscribing, so this assignment's change notification is
            // not forwarded.
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
