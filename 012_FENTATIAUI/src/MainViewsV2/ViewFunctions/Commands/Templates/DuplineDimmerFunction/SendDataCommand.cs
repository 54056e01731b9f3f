/*
 * Sends one of a dimmer function's live commands through the installation's communication manager.
 * Execute unboxes its parameter as a Commands value, looks it up in the current function's
 * AvailableLiveCommands, and sends that entry's Smart Dupline command. A null function, a null
 * parameter or a command the function does not offer sends nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDimmerFunction
{
  public class SendDataCommand : ICommand
  {
    private readonly UcDuplineDimmerCommandViewModel _ucViewModel;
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

    public SendDataCommand(UcDuplineDimmerCommandViewModel ucViewModel)
    {
      // Uses the application's dispatcher when a WPF application is running, otherwise the calling
      // thread's own dispatcher.
      _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _ucViewModel = ucViewModel;
    }

    public void Execute(object parameter)
    {
      if (_ucViewModel.CurrentFunction != null && parameter != null)
      {
        // A boxed value of any other type throws InvalidCastException here.
        var liveCommandType = (FENTATIA.Model.LiveCommands.Commands)parameter;

        if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(liveCommandType))
        {
          CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction
            .AvailableLiveCommands[liveCommandType].GetSmartDuplineCommand());
        }
      }
    }

		private static Installation CurrInstallation => Installation.GetInstance();
	}
}
