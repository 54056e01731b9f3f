/*
 * Command object owned by the temperature regulation view model, which passes itself to the
 * constructor. CanExecute reports true whenever a view model was given. The constructor takes the
 * application's dispatcher when a WPF application is running, otherwise the calling thread's.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineTemperatureRegulationFunction
{
  public class SendDataCommand : ICommand
  {
    private readonly UcDuplineTemperatureRegulationCommandViewModel _ucViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    protected System.Windows.Threading.Dispatcher Dispatcher
    {
      get { return _dispatcher; }
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
      if (_ucViewModel == null)
      {
        return false;
      }

      return true;
    }

    public SendDataCommand(UcDuplineTemperatureRegulationCommandViewModel ucViewModel)
    {
      _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _ucViewModel = ucViewModel;
    }

    public void Execute(object parameter)
    {
      var paramUc = _ucViewModel.CurrentFunction;
    }
	}
}
