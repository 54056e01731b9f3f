/*
 * Wizard view model for the Playback001 function. It wraps either an existing IFunction or a new
 * function at a given location in FnPlayback001, keeps it in _currentFunction and listens to the
 * raw function's PropertyChanged through OnFunctionPropertyChanged.
 */
using System.Runtime;
using FENTATIA.IO;
using Model = FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.Playback001
{
  public class FnViewModel : FnViewModelBase<Model.PredefinedFunctions.FnPlayback001>
  {
    public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      _currentFunction = new Model.PredefinedFunctions.FnPlayback001(function);
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged; 
    }

    public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      // The function is created from null, and its location is set afterwards on the raw function,
      // before the handler is attached.
      _currentFunction = new Model.PredefinedFunctions.FnPlayback001(null);
      _currentFunction.RawFunction.CurrentLocation = location;
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }
  }
}
