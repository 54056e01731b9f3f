/*
 * Filters the diagnostic error view, DiagnosticSourceViewSource, by FilterDiagnosticObjectText,
 * matching it against SinAddress, ModuleName and Llp. Execute captures the upper-cased text and
 * sets RowFilter as the view's predicate. The command is enabled while DiagnosticErrorSource holds
 * any entry. CanExecuteChanged is raised on changes to either SensorsSource or
 * DiagnosticErrorSource, and DeregisterEvents removes both subscriptions.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.Filters
{
	public class ApplyFiltersDiagnosticCommand : ICommand
	{
		private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

		private string _filterText = string.Empty;

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			if (_carParkDiagnosticManagerViewModel != null)
			{
				return _carParkDiagnosticManagerViewModel.DiagnosticErrorSource.Any();
			}
			return false;
		}

		public ApplyFiltersDiagnosticCommand(UcCarParkDiagnosticManagerViewModel diagnosticManagerViewModel)
		{
			_carParkDiagnosticManagerViewModel = diagnosticManagerViewModel;
			_carParkDiagnosticManagerViewModel.SensorsSource.CollectionChanged += OnDiagnosticManagerListCollectionChanged;
			_carParkDiagnosticManagerViewModel.DiagnosticErrorSource.CollectionChanged += OnDiagnosticManagerListCollectionChanged;
		}

		public void DeregisterEvents()
		{
			_carParkDiagnosticManagerViewModel.SensorsSource.CollectionChanged -= OnDiagnosticManagerListCollectionChanged;
			_carParkDiagnosticManagerViewModel.DiagnosticErrorSource.CollectionChanged -= OnDiagnosticManagerListCollectionChanged;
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
			// Only null maps to null here; an empty string stays empty. RowFilter treats both as
			// no filter and shows every row.
			_filterText = ((_carParkDiagnosticManagerViewModel.FilterDiagnosticObjectText == null) ? null : _carParkDiagnosticManagerViewModel.FilterDiagnosticObjectText.ToUpperInvariant());
			_carParkDiagnosticManagerViewModel.IsWorking = true;
			_carParkDiagnosticManagerViewModel.DiagnosticSourceViewSource.Filter = RowFilter;
			_carParkDiagnosticManagerViewModel.IsWorking = false;
		}

		private bool RowFilter(object item)
		{
			DiagnosticModuleData diagnosticModuleData = item as DiagnosticModuleData;
			if (diagnosticModuleData == null)
			{
				// Items that are not DiagnosticModuleData are hidden.
				return false;
			}
			bool isVisible = false;
			if (!string.IsNullOrEmpty(_filterText))
			{
				// SinAddress is compared as stored, while ModuleName and Llp are upper-cased
				// first. For example, "x1" becomes "X1" and matches Llp "ax12".
				isVisible = diagnosticModuleData.SinAddress?.Contains(_filterText) == true || diagnosticModuleData.ModuleName?.ToUpperInvariant().Contains(_filterText) == true || diagnosticModuleData.Llp?.ToUpperInvariant().Contains(_filterText) == true;
			}
			else
			{
				return true;
			}
			return isVisible;
		}
	}
}
