/*
 * ICommand adapter that passes every execution to the controller view model's ExecutePanelCommand,
 * with the parameter cast to string. CanExecute always returns true and CanExecuteChanged is never
 * raised, so the command never reports itself disabled.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelCtrl
{
  #region Public Classes
  public class PanelCommand : ICommand
  {
    #region Private Fields
    private readonly CtrlViewModel _vm;
    #endregion

    #region Public Constructors
    public PanelCommand(CtrlViewModel vm)
    {
      _vm = vm;
    }
    #endregion

    #region Public Events
    public event EventHandler CanExecuteChanged;
    #endregion

    #region Public Methods
    public bool CanExecute(object parameter)
    {
      // Verificar se o comando pode ser executado
      return true;
    }

    /// <summary>
    /// A parameter that is not a string throws InvalidCastException; null is passed through as
    /// null.
    /// </summary>
    public void Execute(object parameter)
    {
      // Executar o comando passado como parâmetro
      _vm.ExecutePanelCommand((string)parameter);
    }
    #endregion
  }
  #endregion
}
