/*
 * Runs the view model's CleanUnusedLocations. CanExecuteChanged is raised again whenever
 * RowViewModelSource changes and, through the captured Dispatcher, whenever IsWorking changes, so
 * bound controls query the enabled state again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class CleanUnusedLocationsCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher { get; }

    public CleanUnusedLocationsCommand(VirtualCarParkViewModel vm)
    {
      // Get UI thread dispatcher
      Dispatcher = Application.Current != null
        ? Application.Current.Dispatcher
        : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _vm = vm;
      _vm.RowViewModelSource.CollectionChanged += OnItemListChanged;
      _vm.PropertyChanged += VmPropertyChanged;
    }

    public bool CanExecute(object parameter)
    {
      if (_vm == null)
      {
        return false;
      }

      // The command is disabled when the row collection is empty or IsWorking is true. A null view
      // model is handled above, before either value is read.
      return _vm.RowViewModelAsyncObservableCollection.Any() && !_vm.IsWorking;
    }

    #region Clean Locations functions
    private void OnItemListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CanExecuteChanged?.Invoke(this, new EventArgs());
    }

    private void VmPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals(nameof(_vm.IsWorking)))
      {
        // The dispatcher was taken from the running Application if one exists, otherwise from the
        // thread that built the command.
        Dispatcher.InvokeIfRequired(() =>
        {
          CanExecuteChanged?.Invoke(this, new EventArgs());
        });
      }
    }

    public void Execute(object parameter)
    {
      _vm.CleanUnusedLocations();
    }
    #endregion
  }
}
