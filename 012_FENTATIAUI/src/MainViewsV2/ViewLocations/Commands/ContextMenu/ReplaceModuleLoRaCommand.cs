/*
 * Context-menu command that opens ReplaceAdapterLoRaWindow modally for the selected element's Id.
 * It is enabled when something is selected, live data and tasks are off, and the selected element
 * implements IModuleLoRa.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.Import.LoRa;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class ReplaceModuleLoRaCommand : ICommand {
		private readonly UcLocationViewModel _ucLocationViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;
		protected System.Windows.Threading.Dispatcher Dispatcher {
			get {
				return _dispatcher;
			}
		}
		private static Installation CurrInstallation {
			get {
				return Installation.GetInstance();
			}
		}

		public bool CanExecute(object parameter) {
			// The null-conditional covers a missing view model and a missing selection in one
			// check.
			if (_ucLocationViewModel?.SelectedItem == null) {
				return false;
			}
			if (CurrInstallation.IsLiveDataEnabled ||
				CurrInstallation.IsTaskInProgress) {
				return false;
			}
			// A type test on IModuleLoRa, unlike the IsLoRa() call that ExportLoRaFileCommand
			// uses.
			return CurrInstallation[_ucLocationViewModel.SelectedItem.Id] is Model.Interfaces.IModuleLoRa;
		}

		/// <summary>
		/// Only the view model's PropertyChanged is hooked, so LastSelectedElement changes on the
		/// context do not re-query CanExecute.
		/// </summary>
		public ReplaceModuleLoRaCommand(UcLocationViewModel ucModuleViewModel) {
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
			_ucLocationViewModel = ucModuleViewModel;
			_ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
		}

		/// <summary>
		/// Detaches the single handler attached in the constructor.
		/// </summary>
		public void DeregisterEvents() {
			_ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
		}

		private void _ucModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals(nameof(_ucLocationViewModel.SelectedItem))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}

			if (e.PropertyName.Equals(nameof(_ucLocationViewModel.IsLiveDataEnabled))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}
		}

		public void Execute(object parameter) {
			// Reads SelectedItem.Id without a null check; ShowDialog blocks until the window
			// closes.
			ReplaceAdapterLoRaWindow _replaceAdapterLoRaWindow = new ReplaceAdapterLoRaWindow(_ucLocationViewModel.SelectedItem.Id);
			_replaceAdapterLoRaWindow.ShowDialog();
		}
	}
}
