/*
 * Copies CounterSelectedBayWidth onto the checked counter modules on a new thread. The command
 * watches the view model's PropertyChanged for IsWorking, NumberOfSelectedModule and
 * IsControllerConnected, and raises CanExecuteChanged through the dispatcher chosen in the
 * constructor. CanExecute requires a connected controller, at least one selected module and
 * IsNotWorking.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ApplyCounter
{
  public class ApplyCounterSelectedBayWidthCommand : ICommand
  {
    private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

    public bool CanExecute(object parameter)
    {
      if (_carParkDiagnosticManagerViewModel == null)
        return false;
      // Example: connected with one selected module but IsNotWorking false gives false.
      return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
    }

    public ApplyCounterSelectedBayWidthCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
    {
      _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
      _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
    }

    public void DeregisterEvents()
    {
      // Removes the subscription made in the constructor. Until this runs, the view model keeps a
      // reference to this command through its event.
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
      // The caller is not blocked, because the loop runs on its own thread.
      new Thread(UpdateModuleData).Start();
    }

    private void UpdateModuleData()
    {
      // Only modules that are both checked and report IsCounterModule receive SelectedBayWidth.
      // For example, two checked counter modules out of five checked modules get the new width.
      _carParkDiagnosticManagerViewModel.IsWorking = true;
      foreach (ModuleData module in _carParkDiagnosticManagerViewModel.SensorsSource.Where((p => p.IsChecked)))
      {
        if (module.IsCounterModule)
          module.SelectedBayWidth = _carParkDiagnosticManagerViewModel.CounterSelectedBayWidth;
      }
      _carParkDiagnosticManagerViewModel.IsWorking = false;
    }
  }
}
