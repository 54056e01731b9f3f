/*
 * Copies five counter settings from the view model onto each checked counter module on a worker
 * thread: the occupied threshold, the peaks limit, the selected filters, the vacant distance and
 * the color table. The constructor subscribes to the view model's PropertyChanged. IsWorking,
 * NumberOfSelectedModule and IsControllerConnected changes raise CanExecuteChanged through the
 * captured dispatcher, and CanExecute reads the connection state, the count and IsNotWorking.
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
  public class ApplyCounterSettingsToAllCommand : ICommand
  {
    private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

    public bool CanExecute(object parameter)
    {
      if (_carParkDiagnosticManagerViewModel == null)
        return false;
      // Example: disconnected with three modules selected gives false; connected, three selected
      // and IsNotWorking true gives true.
      return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
    }

    public ApplyCounterSettingsToAllCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
    {
      _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
      // The handler stays attached until DeregisterEvents is called.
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
      // A new thread is started for each call, so two calls made without checking CanExecute can
      // run side by side.
      new Thread(UpdateModuleData).Start();
    }

    private void UpdateModuleData()
    {
      // IsWorking is set before the loop and cleared after it, covering all five assignments for
      // every module.
      _carParkDiagnosticManagerViewModel.IsWorking = true;
      foreach (ModuleData module in _carParkDiagnosticManagerViewModel.SensorsSource.Where((p => p.IsChecked)))
      {
        if (module.IsCounterModule)
        {
          // All five settings are written to the same module before the loop moves on. Modules
          // that are checked but not counter modules get none of them.
          module.OccupiedThreshold = _carParkDiagnosticManagerViewModel.CounterOccupiedThreshold;
          module.PeaksLimit = _carParkDiagnosticManagerViewModel.CounterPeaksLimit;
          module.SelectedFilters = (int) _carParkDiagnosticManagerViewModel.CounterSelectedFilters;
          module.VacantDistance = _carParkDiagnosticManagerViewModel.CounterVacantDistance;
          module.ColorTable = _carParkDiagnosticManagerViewModel.CounterColorTable;
        }
      }

      _carParkDiagnosticManagerViewModel.IsWorking = false;
    }
  }
}
