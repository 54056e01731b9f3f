/*
 * Marks every direct child of the selected row as unpublished, then calls RefreshIsPublished on
 * the selected row. The command is enabled only when rows exist and the view model is not busy.
 * CanExecuteChanged follows row collection changes and, through the captured Dispatcher, IsWorking
 * changes.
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
  public class UnPublishAllTreeItemCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher { get; }

    public UnPublishAllTreeItemCommand(VirtualCarParkViewModel vm)
    {
      // Get UI thread dispatcher
      Dispatcher = Application.Current != null
        ? Application.Current.Dispatcher
        : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _vm = vm;
      _vm.RowViewModelSource.CollectionChanged += OnListCollectionChanged;
      _vm.PropertyChanged += VmPropertyChanged;
    }

    public bool CanExecute(object parameter)
    {
      if (_vm == null)
      {
        return false;
      }

      // An empty row collection disables the command before IsWorking is checked.
      if (!_vm.RowViewModelAsyncObservableCollection.Any())
      {
        return false;
      }

      return !_vm.IsWorking;
    }

    #region Publish functions
    private void VmPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals(nameof(_vm.IsWorking)))
      {
        Dispatcher.InvokeIfRequired(() =>
        {
          CanExecuteChanged?.Invoke(this, new EventArgs());
        });
      }
    }

    private void OnListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CanExecuteChanged?.Invoke(this, new EventArgs());
    }

    public void Execute(object parameter)
    {
      var model = _vm.SelectedRowViewModel;
      // With no selected row there is nothing to unpublish, so the command does nothing.
      if (model == null)
      {
        return;
      }
      // The foreach casts each entry of Items to RowViewModel, so an entry of any other type
      // throws InvalidCastException. Only direct children are visited here.
      foreach (RowViewModel item in model.Items)
      {
        item.IsPublished = false;
      }
      // This runs once, after every child has been changed, rather than once per child.
      model.RefreshIsPublished();
    }
    #endregion
  }
}
