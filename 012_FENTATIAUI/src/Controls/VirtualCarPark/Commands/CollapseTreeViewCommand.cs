/*
 * Collapses the tree by clearing IsNodeExpanded on every row whose IsProvider is true. The command
 * is enabled only when rows exist and IsWorking is false. CanExecuteChanged is raised again on row
 * collection changes and, through the captured Dispatcher, on IsWorking changes.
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
  public class CollapseTreeViewCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    protected System.Windows.Threading.Dispatcher Dispatcher { get; }

    public CollapseTreeViewCommand(VirtualCarParkViewModel vm)
    {
      // Get UI thread dispatcher
      Dispatcher = Application.Current != null
        ? Application.Current.Dispatcher
        : System.Windows.Threading.Dispatcher.CurrentDispatcher;
      _vm = vm;
      _vm.RowViewModelSource.CollectionChanged += OnCollectionChanged;
      _vm.PropertyChanged += OnPropertyChanged;
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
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

    private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CanExecuteChanged?.Invoke(this, new EventArgs());
    }

    #region Collapse functions
    public void Execute(object parameter)
    {
      // Only provider rows are touched, and other rows keep their IsNodeExpanded value. The query
      // is lazy and runs once, inside the loop below.
      var nodeRowViewModelToExpand = _vm.RowViewModelAsyncObservableCollection.Where(itemDb => itemDb.IsProvider);

      foreach (var model in nodeRowViewModelToExpand)
      {
        model.IsNodeExpanded = false;
      }
    }

    public bool CanExecute(object parameter)
    {
      if (_vm == null)
      {
        return false;
      }

      // An empty collection disables the command, since there is nothing to collapse.
      return _vm.RowViewModelAsyncObservableCollection.Any() && !_vm.IsWorking;
    }
    #endregion
  }
}
