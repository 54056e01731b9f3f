/*
 * Writes the view model's CounterPeaksLimit into each checked counter module, on a newly started
 * thread. The command subscribes to the view model's PropertyChanged in its constructor. Three
 * property names lead to a CanExecuteChanged raise through the stored dispatcher, and CanExecute
 * combines the connection state, the selected count and IsNotWorking.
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
  public class ApplyCounterPeaksLimitCommand : ICommand
  {
    private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
    private readonly System.Windows.Threading.Dispatcher _dispatcher;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

    public bool CanExecute(object parameter)
    {
      if (_carParkDiagnosticManagerViewModel == null)
        return false;
      // This is re-evaluated whenever CanExecuteChanged fires, which follows changes to the three
      // properties filtered below.
      return _carParkDiagnosticManagerViewModel.IsControllerConnected && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule > 0 && _carParkDiagnosticManagerViewModel.IsNotWorking;
    }

    public ApplyCounterPeaksLimitCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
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
      // The filter passes only IsWorking, NumberOfSelectedModule and IsControllerConnected; every
      // other name ends the handler here.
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
      // Execute starts a new thread per call and returns immediately. The thread ends once
      // UpdateModuleData finishes.
      new Thread(UpdateModuleData).Start();
    }

    private void UpdateModuleData()
    {
      // Example: with four checked modules, one of which is a counter module, exactly one
      // PeaksLimit is written.
      _carParkDiagnosticManagerViewModel.IsWorking = true;
      foreach (ModuleData module in _carParkDiagnosticManagerViewModel.SensorsSource.Where((p => p.IsChecked)))
      {
        if (module.IsCounterModule)
          module.PeaksLimit = _carParkDiagnosticManagerViewModel.CounterPeaksLimit;
      }
      _carParkDiagnosticManagerViewModel.IsWorking = false;
    }

    private Installation CurrInstallation => Installation.GetInstance();
  }
}
