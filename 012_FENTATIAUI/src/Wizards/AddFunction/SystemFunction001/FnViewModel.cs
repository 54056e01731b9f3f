/*
 * View model for the system-function wizard. It wraps either an existing function or a new one
 * placed at a given location, and in both cases it subscribes OnFunctionPropertyChanged to the raw
 * function's PropertyChanged. Modality defaults to ModbusIP.
 */
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.SystemFunction001
{
  public class FnViewModel : FnViewModelBase<FnSystemFunction001>
  {
    public FnViewModel( IFunction function, Modalities modality = Modalities.ModbusIP )
    {
      Modality = modality;
      _currentFunction = new FnSystemFunction001( function );
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }

    public FnViewModel( ILocation location, Modalities modality = Modalities.ModbusIP )
    {
      Modality = modality;
      _currentFunction = new FnSystemFunction001( null );
      _currentFunction.RawFunction.CurrentLocation = location;
      _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
    }
  }
}
