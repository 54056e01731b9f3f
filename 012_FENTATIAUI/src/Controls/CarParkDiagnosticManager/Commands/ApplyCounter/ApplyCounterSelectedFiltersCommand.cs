/*
 * Applies the view model's CounterSelectedFilters to each checked counter module, converting it to
 * int, on a newly started thread. The constructor hooks the view model's PropertyChanged. Changes
 * to the working flag, the selected-module count or the connection state become CanExecuteChanged
 * raised through the stored dispatcher, and that raise triggers a new CanExecute evaluation.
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
  public class ApplyCounterSelectedFiltersCommand : ICommand
  {
    private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

    public bool CanExecute(object parameter)
    {
      if (_carParkDiagnosticManagerViewModel == null)
        return false;
      // CanExecute is false unless the controller is connected, the selected count is above zero
      // and IsNotWorking is true.
      return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
    }

    public ApplyCounterSelectedFiltersCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
    {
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
      // Names outside this set return immediately, so only changes that can alter CanExecute's
      // inputs raise the event.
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
      // Execute returns as soon as the thread is started and performs no CanExecute check of its
      // own.
      new Thread(UpdateModuleData).Start();
    }

    private void UpdateModuleData()
    {
      // The view model value is converted with an explicit int cast before each assignment,
      // because SelectedFilters is set from an int.
      _carParkDiagnosticManagerViewModel.IsWorking = true;
      foreach (ModuleData module in _carParkDiagnosticManagerViewModel.SensorsSource.Where((p => p.IsChecked)))
      {
        if (module.IsCounterModule)
          module.SelectedFilters = (int) _carParkDiagnosticManagerViewModel.CounterSelectedFilters;
      }
      _carParkDiagnosticManagerViewModel.IsWorking = false;
    }

    private Installation CurrInstallation => Installation.GetInstance();
  }
}
