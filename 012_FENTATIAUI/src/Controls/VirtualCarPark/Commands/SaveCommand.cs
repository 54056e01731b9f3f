/*
 * Calls the view model's Save. The command is enabled only when rows exist and IsWorking is false.
 * CanExecuteChanged is raised again on row collection changes and, through the captured
 * Dispatcher, on IsWorking changes, so bound controls query the enabled state again.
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
  public class SaveCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher { get; }

    public SaveCommand(VirtualCarParkViewModel vm)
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

      // An empty collection or a busy view model disables saving. A null view model is handled
      // above, before either value is read.
      return _vm.RowViewModelAsyncObservableCollection.Any() && !_vm.IsWorking;
    }

    #region Save functions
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

    private void OnItemListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CanExecuteChanged?.Invoke(this, new EventArgs());
    }

    public void Execute(object parameter)
    {
      _vm.Save();
    }
    #endregion
  }
}
