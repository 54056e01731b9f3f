using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Events;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineRollerblindsFunction
{
  using Commands = FENTATIA.Model.LiveCommands.Commands;

	/// <summary>
	/// Sends the live command chosen on the roller-blind panel to the installation's communication
	/// link.
	/// </summary>
	public class SendDataCommand : ICommand
  {
    private readonly UcDuplineRollerblindsCommandViewModel _ucViewModel;

    protected System.Windows.Threading.Dispatcher Dispatcher { get; }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
      if (_ucViewModel == null)
      {
        return false;
      }

      return true;
    }

    public SendDataCommand(UcDuplineRollerblindsCommandViewModel ucViewModel)
    {
      // Uses the application's dispatcher when a WPF Application exists, otherwise the one of the
      // constructing thread.
      Dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
      _ucViewModel = ucViewModel;
    }

    public void Execute(object parameter)
    {
      // With no function or a null parameter, nothing is sent. The parameter must box a Commands
      // value or its underlying integer, or the cast throws.
      if (_ucViewModel.CurrentFunction != null && parameter != null)
      {
        var liveCommandType = (Commands)parameter;

        // A command the function does not offer is dropped without being sent.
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
