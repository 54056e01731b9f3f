/*
 * Filters the sensor grid's view, SensorsSourceViewSource, by the text in FilterObjectText and by
 * the selected work modes. Execute upper-cases the text once into _filterText and installs
 * RowFilter as the view's predicate, which then decides each row's visibility. The command is
 * enabled while SensorsSource has any rows. It raises CanExecuteChanged directly, without a
 * dispatcher, on each collection change; that subscription lasts until DeregisterEvents is called.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters
{
	public class ApplyFiltersCommand : ICommand
	{
		private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

		/// <summary>
		/// Holds the upper-cased text captured by the last Execute; null or empty means no text
		/// filter.
		/// </summary>
		private string _filterText = string.Empty;

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			if (_carParkDiagnosticManagerViewModel != null)
			{
				return _carParkDiagnosticManagerViewModel.SensorsSource.Any();
			}
			return false;
		}

		public ApplyFiltersCommand(UcCarParkDiagnosticManagerViewModel diagnosticManagerViewModel)
		{
			_carParkDiagnosticManagerViewModel = diagnosticManagerViewModel;
			_carParkDiagnosticManagerViewModel.SensorsSource.CollectionChanged += OnDiagnosticManagerListCollectionChanged;
		}

		public void DeregisterEvents()
		{
			_carParkDiagnosticManagerViewModel.SensorsSource.CollectionChanged -= OnDiagnosticManagerListCollectionChanged;
		}

		private void OnDiagnosticManagerListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (this.CanExecuteChanged != null)
			{
				this.CanExecuteChanged(this, new EventArgs());
			}
		}

		public void Execute(object parameter)
		{
			// Empty text becomes null, and RowFilter treats null and empty the same way.
			_filterText = (string.IsNullOrEmpty(_carParkDiagnosticManagerViewModel.FilterObjectText) ? null : _carParkDiagnosticManagerViewModel.FilterObjectText.ToUpperInvariant());
			_carParkDiagnosticManagerViewModel.IsWorking = true;
			// From here on, a row is shown only when RowFilter returns true for it.
			_carParkDiagnosticManagerViewModel.SensorsSourceViewSource.Filter = RowFilter;
			_carParkDiagnosticManagerViewModel.IsWorking = false;
		}

		private bool RowFilter(object item)
		{
			ModuleData rowItem = item as ModuleData;
			if (rowItem == null)
			{
				// Items that are not ModuleData are hidden.
				return false;
			}
			bool flag = false;
			// With no text, rows pass only by work mode. With neither text nor a work-mode
			// selection, every row is shown.
			if (string.IsNullOrEmpty(_filterText))
			{
				if (_carParkDiagnosticManagerViewModel.SelectedWorkMode != null)
				{
					return GetRowSelecteeMode(rowItem);
				}
				return true;
			}
			// A row matches when any of four fields contains the text. Name, Llp and
			// ModuleWorkModeTxt are upper-cased first; SinAddress is compared as stored. For
			// example, "ab" becomes "AB" and matches Name "Cab 1".
			flag = rowItem.SinAddress?.Contains(_filterText) == true || rowItem.Name?.ToUpperInvariant().Contains(_filterText) == true || rowItem.Llp?.ToUpperInvariant().Contains(_filterText) == true || rowItem.ModuleWorkModeTxt?.ToUpperInvariant().Contains(_filterText) == true;
			if (_carParkDiagnosticManagerViewModel.SelectedWorkMode != null)
			{
				// A work-mode selection narrows the text match, so both tests must pass.
				flag = flag && GetRowSelecteeMode(rowItem);
			}
			return flag;
		}

		/// <summary>
		/// Rows with ParentId -1 pass every work-mode selection. Counter modules pass when Counter
		/// is selected. Sensor modules pass according to SelectedMode: 0 needs AboveCar and 1 needs
		/// Lane. A sensor module with any other SelectedMode, or a module of neither kind, is
		/// hidden.
		/// </summary>
		private bool GetRowSelecteeMode(ModuleData rowItem)
		{
			if (rowItem.ParentId == -1)
			{
				return true;
			}
			if (rowItem.PartNumber.IsCarParkCounterModule() && _carParkDiagnosticManagerViewModel.SelectedWorkMode.Contains(CpAvailableWorkMode.Counter))
			{
				return true;
			}
			if (rowItem.PartNumber.IsCarParkSensorModule() && rowItem.SelectedMode == 0 && _carParkDiagnosticManagerViewModel.SelectedWorkMode.Contains(CpAvailableWorkMode.AboveCar))
			{
				return true;
			}
			if (rowItem.PartNumber.IsCarParkSensorModule() && rowItem.SelectedMode == 1 && _carParkDiagnosticManagerViewModel.SelectedWorkMode.Contains(CpAvailableWorkMode.Lane))
			{
				return true;
			}
			return false;
		}
	}
}
