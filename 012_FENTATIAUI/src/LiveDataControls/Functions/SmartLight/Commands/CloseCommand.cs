namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.Commands
{
  using System;
  using System.Windows.Input;

  /// <summary>
  /// This is the class that implements the close command that will close the associated LiveDataViewModelBase view model window
  /// </summary>
  public class CloseCommand : ICommand
  {
    /// <summary>
    /// View Model which will be needed to bind the Data
    /// </summary>
    private LiveDataViewModelBase _vm;

    /// <summary>
    /// Occurs when changes occur that affect whether or not the command should execute.
    /// </summary>
    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="CloseCommand"/> class.
    /// </summary>
    /// <param name="vm">View model</param>
    public CloseCommand(LiveDataViewModelBase vm)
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
      // Only closes. Nothing is sent, and edits held in the view model are not written back.
      _vm.IsDone = true;
    }
  }
}
