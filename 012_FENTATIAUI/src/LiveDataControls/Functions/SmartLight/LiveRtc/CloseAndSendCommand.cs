namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveRtc
{
  using System;
  using System.Windows.Input;
  using FENTATIA.Model.Installation;
  using FENTATIA.Model.Parameters.v2;
  using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
  using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;
  using FENTATIA.UI.Wizards.Functions.SmartLight;
  using FENTATIA.Model.Helpers;

  /// <summary>
  /// This is the class that implements the command that sends the activities to the controller and closes the associated window
  /// </summary>
  public class CloseAndSendCommand : ICommand
  {
    /// <summary>
    /// View Model which will be needed to bind the Data
    /// </summary>
    private FnLiveRtcDataViewModel _vm;

    /// <summary>
    /// Occurs when changes occur that affect whether or not the command should execute.
    /// </summary>
    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="CloseAndSendCommand"/> class.
    /// </summary>
    /// <param name="vm">View model</param>
    public CloseAndSendCommand(FnLiveRtcDataViewModel vm)
    {
      _vm = vm;
    }

    /// <summary>
    /// Defines the method that determines whether the command can execute in its current state.
    /// </summary>
    /// <param name="parameter">This parameter is not used</param>
    /// <returns>Boolean value which determines if the command can be executed</returns>
    public bool CanExecute(object parameter)
    {
      // CanExecuteChanged is never raised, so availability is fixed at construction.
      return _vm != null;
    }

    /// <summary>
    /// The method to execute when the command is invoked.
    /// </summary>
    /// <param name="parameter">This parameter is not used</param>
    public void Execute(object parameter)
    {
      // Sending runs first. If it throws, IsDone is never set and the window stays open.
      _vm.SendToController();

      // Same flag CloseCommand sets; here it is reached only after every activity has been sent.
      _vm.IsDone = true;
    }
  }
}
