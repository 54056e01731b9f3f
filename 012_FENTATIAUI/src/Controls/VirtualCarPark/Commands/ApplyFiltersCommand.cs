/*
 * Filters the car-park rows by a case-insensitive text match and an optional published-only flag.
 * Execute copies both filter inputs from the view model into fields and installs RowFilter as the
 * view's Filter predicate, which the view then calls for each item. Whenever RowViewModelSource
 * reports a collection change, CanExecuteChanged is raised again, so the command's enabled state
 * follows whether any rows exist.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class ApplyFiltersCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;
    private string _filterText = string.Empty;
    private bool _filterIsPublished;

    public event EventHandler CanExecuteChanged;

    public ApplyFiltersCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
      _vm.RowViewModelSource.CollectionChanged += OnDbObjectListCollectionChanged;
    }

    private void OnDbObjectListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CanExecuteChanged?.Invoke(this, new EventArgs());
    }

    #region Filters functions
    public void Execute(object parameter)
    {
      // The text is uppercased once here so that RowFilter compares uppercase with uppercase. A
      // null text stays null, which turns the text test off.
      _filterText = _vm.FilterRowViewModelText?.ToUpperInvariant();
      _filterIsPublished = _vm.FilterRowViewModelPublished;
      _vm.IsWorking = true;
      // Assigning the predicate makes the view evaluate every row again. RowFilter reads only the
      // copied fields, so later edits to the inputs take effect only after the next Execute.
      _vm.RowViewModelSource.Filter = new Predicate<object>(RowFilter);
      _vm.IsWorking = false;
    }

    public bool CanExecute(object parameter)
    {
      return _vm != null && _vm.RowViewModelAsyncObservableCollection.Any();
    }

    private bool RowFilter(object item)
    {
      if (!(item is RowViewModel model))
      {
        return false;
      }

      var filterIsPublishedDone = false;
      var filterByNameSINOrPartNumberDone = false;
      var checkIfPublished = false;
      var checkNameSINOrPartNumber = false;

      if (_filterIsPublished == true)
      {
        filterIsPublishedDone = model.IsPublished;
        checkIfPublished = true;
      }

      if (string.IsNullOrEmpty(_filterText) == false)
      {
        filterByNameSINOrPartNumberDone = model.Name?.ToUpperInvariant().Contains(_filterText) == true
          || model.Location?.ToUpperInvariant().Contains(_filterText) == true
          || model.SIN?.ToUpperInvariant().Contains(_filterText) == true
          || model.PartNumber?.ToUpperInvariant().Contains(_filterText) == true;
        checkNameSINOrPartNumber = true;
      }

      var finalResult = false;

      // Example: with text "a1" and published off, only the text check runs. A row passes if Name,
      // Location, SIN or PartNumber contains "A1".
      if (!checkNameSINOrPartNumber && !checkIfPublished) // nessun check is fatto
      {
        finalResult = true;
      }
      else if (!checkNameSINOrPartNumber & checkIfPublished)
      {
        finalResult = filterIsPublishedDone;
      }
      else if (checkNameSINOrPartNumber && !checkIfPublished)
      {
        finalResult = filterByNameSINOrPartNumberDone;
      }
      else if (checkNameSINOrPartNumber & checkIfPublished)
      {
        // entrambi i check sono stati fatti
        finalResult = filterIsPublishedDone && filterByNameSINOrPartNumberDone;
      }

      return finalResult;
    }
    #endregion
  }
}
