/*
 * Wizard view model for the IntruderSiren001 function. It wraps either a given IFunction, or a new
 * function placed at a given location, in FnIntruderSiren001 and stores it in _currentFunction. It
 * then attaches OnFunctionPropertyChanged to the raw function's PropertyChanged.
 */
using FENTATIA.IO;
using Model = FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.IntruderSiren001
{
  public class FnViewModel : FnViewModelBase<Model.PredefinedFunctions.FnIntruderSiren001>
  {
    public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      _currentFunction = new Model.PredefinedFunctions.FnIntruderSiren001(function);
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged; 
    }

    public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      // The new function is built from null and only then given its location. The change handler
      // is attached last.
      _currentFunction = new Model.PredefinedFunctions.FnIntruderSiren001(null);
      _currentFunction.RawFunction.CurrentLocation = location;
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }
  }
}
