/*
 * A command that calls BeforeExit on its LiveCommandViewModel on every Execute. CanExecute always
 * returns true and CanExecuteChanged is never raised, so any control bound to it stays enabled.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Core;
using FENTATIA.Remote.Live;

namespace FENTATIA.UI.MainPanel.DetailSignal.LiveCommand;

public class ExitCommand(LiveCommandViewModel vm) : ICommand
{
  private readonly LiveCommandViewModel _vm = vm;
  public event EventHandler? CanExecuteChanged;
  public bool CanExecute(object parameter) => true;
  public void Execute(object parameter) => _vm.BeforeExit();
}
