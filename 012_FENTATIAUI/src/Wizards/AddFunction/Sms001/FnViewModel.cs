/*
 * Wizard view model for the Sms001 function. It wraps either an existing IFunction or a new
 * function at a given location in FnSms001, keeps it in _currentFunction and hooks
 * OnFunctionPropertyChanged to the raw function's PropertyChanged.
 */
using System.Runtime;
using FENTATIA.IO;
using Model = FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.Sms001
{
  public class FnViewModel : FnViewModelBase<Model.PredefinedFunctions.FnSms001>
  {
    public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      _currentFunction = new Model.PredefinedFunctions.FnSms001(function);
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged; 
    }

    public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
      : base()
    {
      base.Modality = modality;
      // The function starts from null and receives its location afterwards, before the handler is
      // attached.
      _currentFunction = new Model.PredefinedFunctions.FnSms001(null);
      _currentFunction.RawFunction.CurrentLocation = location;
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }
  }
}
