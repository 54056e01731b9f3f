/*
 * Sets VacantDistance on every checked counter module from the view model's CounterVacantDistance,
 * running on a newly created thread. The command subscribes to PropertyChanged so that changes to
 * IsWorking, NumberOfSelectedModule or IsControllerConnected reach bound controls as
 * CanExecuteChanged, raised through the dispatcher captured at construction.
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
  public class ApplyCounterVacantDistanceCommand : ICommand
  {
    private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

    public bool CanExecute(object parameter)
    {
      if (_carParkDiagnosticManagerViewModel == null)
        return false;
      // Any one failing condition, such as a selected count of 0, disables the command.
      return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
    }

    public ApplyCounterVacantDistanceCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
    {
      // Uses the application's dispatcher when an Application exists, and otherwise the dispatcher
      // of the constructing thread.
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
        // Copying the event to a local avoids invoking a delegate that became null after the
        // check.
        EventHandler canExecuteChanged = CanExecuteChanged;
        if (canExecuteChanged == null)
          return;
        canExecuteChanged(this, new EventArgs());
      }, DispatcherPriority.Normal);
    }

    public void Execute(object parameter)
    {
      new Thread(UpdateModuleData).Start();
    }

    private void UpdateModuleData()
    {
      // Example: with two checked counter modules and one unchecked counter module, only the two
      // checked ones receive CounterVacantDistance.
      _carParkDiagnosticManagerViewModel.IsWorking = true;
      foreach (ModuleData module in _carParkDiagnosticManagerViewModel.SensorsSource.Where((p => p.IsChecked)))
      {
        if (module.IsCounterModule)
          module.VacantDistance = _carParkDiagnosticManagerViewModel.CounterVacantDistance;
      }
      _carParkDiagnosticManagerViewModel.IsWorking = false;
    }

    private Installation CurrInstallation => Installation.GetInstance();
  }
}
