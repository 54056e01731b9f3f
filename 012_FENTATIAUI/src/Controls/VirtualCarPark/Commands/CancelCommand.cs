/*
 * Ends the car-park session by clearing the row collection and setting IsDone on the view model.
 * The command is enabled whenever the view model is not busy. It raises CanExecuteChanged again on
 * row collection changes and on IsWorking changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class CancelCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher { get; }

    public CancelCommand(VirtualCarParkViewModel vm)
    {
      // Get UI thread dispatcher
      Dispatcher = Application.Current != null
        ? Application.Current.Dispatcher
        : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      // When no Application is running, the dispatcher above comes from the thread that builds the
      // command.
      _vm = vm;
      _vm.RowViewModelSource.CollectionChanged += OnCollectionChanged;
      _vm.PropertyChanged += VmPropertyChanged;
    }

    private void VmPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals(nameof(_vm.IsWorking)))
      {
        // The notification for IsWorking goes through InvokeIfRequired on the captured Dispatcher.
        // Row collection changes raise the event directly on the calling thread.
        Dispatcher.InvokeIfRequired(() =>
        {
          CanExecuteChanged?.Invoke(this, new EventArgs());
        });
      }
    }

    private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CanExecuteChanged?.Invoke(this, new EventArgs());
    }

    #region Cancel functions
    public void Execute(object parameter)
    {
      _vm.RowViewModelAsyncObservableCollection.Clear();
      // Rows are cleared before IsDone is set, so anything reacting to IsDone sees an empty
      // collection.
      _vm.IsDone = true;
    }

    public bool CanExecute(object parameter)
    {
      if (_vm == null)
      {
        return false;
      }

      return !_vm.IsWorking;
    }
    #endregion
  }
}
