/*
 * Copies the view model's CounterCalLimit onto each checked counter module in SensorsSource, on a
 * newly started thread. The constructor subscribes to the view model's PropertyChanged. When
 * IsWorking, NumberOfSelectedModule or IsControllerConnected changes, the handler raises
 * CanExecuteChanged so that bound controls call CanExecute again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyCounter
{
  public class ApplyCounterCalLimitCommand : ICommand
  {
    private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

    public bool CanExecute(object parameter)
    {
      if (_carParkDiagnosticManagerViewModel == null)
        return false;
      // All three must hold: the controller is connected, the selected count is above zero and
      // IsNotWorking is true. A count of 0 disables the command even while connected.
      return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
    }

    public ApplyCounterCalLimitCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
    {
      // Application.Current is null when no WPF Application object exists, for example when the
      // command is built outside a running app. The dispatcher of the constructing thread is then
      // used instead.
      _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
      _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
    }

    public void DeregisterEvents()
    {
      _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
    }

    private void CarParkDiagnosticManagerViewModel_PropertyChanged(
      object sender,
      PropertyChangedEventArgs e)
    {
      if (!e.PropertyName.Equals("IsWorking") && !e.PropertyName.Equals("NumberOfSelectedModule") && !e.PropertyName.Equals("IsControllerConnected"))
        return;
      Dispatcher.InvokeIfRequired(() =>
      {
        EventHandler canExecuteChanged = CanExecuteChanged;
        if (canExecuteChanged == null)
          return;
        canExecuteChanged(this, new EventArgs());
      }, DispatcherPriority.Normal);
    }

    public void Execute(object parameter)
    {
      // Execute returns at once and does not check CanExecute itself, so the guards only apply if
      // the caller consults CanExecute first.
      new Thread(UpdateModuleData).Start();
    }

    private void UpdateModuleData()
    {
      // IsWorking is set before the loop and cleared after it, and both assignments use a property
      // name that the handler reacts to.
      _carParkDiagnosticManagerViewModel.IsWorking = true;
      foreach (ModuleData module in _carParkDiagnosticManagerViewModel.SensorsSource.Where((p => p.IsChecked)))
      {
        if (module.IsCounterModule)
          module.CalLimit = _carParkDiagnosticManagerViewModel.CounterCalLimit;
      }
      _carParkDiagnosticManagerViewModel.IsWorking = false;
    }

    private Installation CurrInstallation => Installation.GetInstance();
  }
}
