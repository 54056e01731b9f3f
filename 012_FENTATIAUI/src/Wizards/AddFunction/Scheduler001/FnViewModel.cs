/*
 * Wizard view model for the Scheduler001 function. It wraps either an existing IFunction or a new
 * function at a given location in FnScheduler001, keeps it in _currentFunction and forwards the
 * raw function's PropertyChanged to OnFunctionPropertyChanged.
 */
using System.Runtime;
using FENTATIA.IO;
using Model = FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.Scheduler001
{
  public class FnViewModel : FnViewModelBase<Model.PredefinedFunctions.FnScheduler001>
  {
    public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      _currentFunction = new Model.PredefinedFunctions.FnScheduler001(function);
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged; 
    }

    public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      // The function is created from null and then placed at the given location, before the
      // handler is attached.
      _currentFunction = new Model.PredefinedFunctions.FnScheduler001(null);
      _currentFunction.RawFunction.CurrentLocation = location;
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }
  }
}
