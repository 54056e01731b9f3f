/*
 * Holds the data a temperature regulation command view binds to. The constructor resolves the
 * installation entry with the given id to an FnTemperatureRegulation010. Only if that succeeds
 * does it set CurrentFunction and create a SendDataCommand owned by this view model.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineTemperatureRegulationFunction
{
  public class UcDuplineTemperatureRegulationCommandViewModel : CommandViewModel
  {
    private SendDataCommand _sendData;

    public UcDuplineTemperatureRegulationCommandViewModel(int fxId)
    {
      FxId = fxId;
      var function = PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnTemperatureRegulation010;

      if (function == null)
      {
        // An entry that is not this predefined function type leaves CurrentFunction and SendData
        // null.
        return;
      }

      CurrentFunction = function;

      SendData = new SendDataCommand(this);
    }

    public SendDataCommand SendData
    {
      get { return _sendData; }
      set
      {
        if (Equals(_sendData, value))
        {
          return;
        }

        _sendData = value;
        OnPropertyChanged(nameof(SendData));
      }
    }

    #region Dependency objects

    private FnTemperatureRegulation010 _currentFunction;

    public FnTemperatureRegulation010 CurrentFunction
    {
      get { return _currentFunction; }
      set
      {
        // Compares with ==, so whether an equal but distinct object counts as a change depends on
        // that type's operator.
        if (_currentFunction == value)
        {
          return;
        }

        _currentFunction = value;
        OnPropertyChanged(nameof(CurrentFunction));
      }
    }

    #endregion
  }
}
